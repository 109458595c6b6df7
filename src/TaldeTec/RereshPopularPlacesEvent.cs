/*
 * Event carrying a list of popular place view models in Populars.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class RereshPopularPlacesEvent
    {
        public List<PopularPlaceViewModel> Populars { get; set; }
    }
}
