/*
 * Marker object with no members, so its type alone carries the meaning.
 */
namespace TaldeTec
{
    public class LogoutEvent
    {
    }
}
