/*
 * Carries an item's type and id as one event's payload.
 */
namespace TaldeTec
{
    public class ShowItemDetailEvent
    {
        public ItemType ItemType { get; set; }
        public int ItemId { get; set; }
    }
}
