/*
 * Event carrying recommended serve item view models in its Recommends list.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class RefreshServeRecommendEvent
    {
        public List<ServeItemViewModel> Recommends { get; set; }
    }
}
