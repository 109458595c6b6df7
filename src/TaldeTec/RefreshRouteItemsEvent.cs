/*
 * Event carrying a list of route item view models in RouteItems.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class RefreshRouteItemsEvent
    {
        public List<RouteItemViewModel> RouteItems { get; set; }
    }
}
