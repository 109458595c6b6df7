/*
 * Empty event class with no members; its type alone is the message.
 */
namespace TaldeTec
{
    public class RefreAtlasEvent
    {
    }
}
