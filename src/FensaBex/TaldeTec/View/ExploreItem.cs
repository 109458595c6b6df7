using System.Collections.Generic;
using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// One explore marker on the map: a group (exploreTogetherDto) or, when that is null, a single
    /// point.
    /// </summary>
    public class ExploreItem
    {
        public RouteExploreTogetherDto exploreTogetherDto { get; set; }
        public List<ExploreDto> exploreDto { get; } = new List<ExploreDto>();
    }
}
