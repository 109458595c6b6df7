/*
 * An empty message type; receiving its type is the whole signal.
 */
namespace TaldeTec
{
    public class AddPopularPlacesEvent
    {
    }
}
