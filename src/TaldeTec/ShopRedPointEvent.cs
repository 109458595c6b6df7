/*
 * Carries whether the shop's red point should show, as an event's payload.
 */
namespace TaldeTec
{
    public class ShopRedPointEvent
    {
        public bool ShowRedPoint { get; set; }
    }
}
