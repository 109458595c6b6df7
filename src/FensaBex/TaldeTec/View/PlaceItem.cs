using System.Collections.Generic;
using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// One place marker on the map: a group (placeTogetherDto) or, when that is null, a single
    /// place.
    /// </summary>
    public class PlaceItem
    {
        public PlaceTogetherDto placeTogetherDto { get; set; }
        public List<PlaceDto> placeDto { get; } = new List<PlaceDto>();
    }
}
