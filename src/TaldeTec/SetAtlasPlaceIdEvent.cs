/*
 * Carries a place id, an atlas id, an atlas type and an index as one event.
 */
namespace TaldeTec
{
    public class SetAtlasPlaceIdEvent
    {
        public int PlaceId { get; set; }
        public int AtlasId { get; set; }
        public AtlasType Type { get; set; }
        public int Index { get; set; }
    }
}
