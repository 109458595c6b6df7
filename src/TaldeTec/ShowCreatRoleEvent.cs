/*
 * An event type with no members, so its type alone is the message.
 */
namespace TaldeTec
{
    public class ShowCreatRoleEvent
    {
    }
}
