/*
 * Summarizes a route with its texts and image and lists its RecommendPlaceDto entries; that list
 * starts as null until it is assigned.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class RouteSimpleDetailsDto
    {
        public int RouteId;
        public string Name ;
        public string Introduction ;
        public string RecommendTime ;
        public string ImageName ;
        public List<RecommendPlaceDto> RecommendPlaces ;
    }

}
