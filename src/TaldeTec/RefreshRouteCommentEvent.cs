/*
 * Empty event class with no fields; its type is the whole message.
 */
namespace TaldeTec
{
    public class RefreshRouteCommentEvent
    {
    }
}
