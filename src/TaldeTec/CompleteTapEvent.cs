/*
 * Message type holding one integer, ExploreId, and no behaviour.
 */
namespace TaldeTec
{
    public class CompleteTapEvent
    {
        public int ExploreId { get; set; }
    }
}
