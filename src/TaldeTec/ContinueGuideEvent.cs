/*
 * Has no members; an instance carries nothing beyond its type.
 */
namespace TaldeTec
{
    public class ContinueGuideEvent
    {
    }
}
