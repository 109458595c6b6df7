/*
 * Another member-free class: only its type carries any meaning.
 */
namespace TaldeTec
{
    public class EndGuideEvent
    {
    }
}
