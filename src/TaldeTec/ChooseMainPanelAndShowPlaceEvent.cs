/*
 * Event payload that carries only the id of the place to show.
 */
namespace TaldeTec
{
    public class ChooseMainPanelAndShowPlaceEvent
    {
        public int PlaceId { get; set; }
    }
}
