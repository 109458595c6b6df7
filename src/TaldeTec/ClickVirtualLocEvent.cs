/*
 * Event with no data; publishing it is the whole message.
 */
namespace TaldeTec
{
    public class ClickVirtualLocEvent
    {
    }
}
