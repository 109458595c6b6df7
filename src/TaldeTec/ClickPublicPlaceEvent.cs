/*
 * Event payload that carries only the id of the clicked public place.
 */
namespace TaldeTec
{
    public class ClickPublicPlaceEvent
    {
        public int PublicPlaceId { get; set; }
    }
}
