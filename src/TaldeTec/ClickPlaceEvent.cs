/*
 * Event payload that carries only the id of the clicked place.
 */
namespace TaldeTec
{
    public class ClickPlaceEvent
    {
        public int PlaceId { get; set; }
    }
}
