/*
 * An empty message type; its type alone is the whole signal.
 */
namespace FensaBex.TaldeTec.View
{
    public class ResetDragScrollContentPosEvent
    {
    }
}
