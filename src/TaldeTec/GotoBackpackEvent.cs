/*
 * Member-free message; an instance carries nothing beyond its type.
 */
namespace TaldeTec
{
    public class GotoBackpackEvent
    {
    }
}
