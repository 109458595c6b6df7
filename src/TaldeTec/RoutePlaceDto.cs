/*
 * Names a path and lists its place ids; the list starts as null until it is assigned.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class RoutePlaceDto
    {
        public int PathId;
        public string PathName;
        public List<int> PathPlaceId;
    }
}
