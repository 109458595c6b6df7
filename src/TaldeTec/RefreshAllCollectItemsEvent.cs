/*
 * Event carrying a list of collect item view models in Collcets.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class RefreshAllCollectItemsEvent
    {
        public List<CollectItemViewModel> Collcets { get; set; }
    }
}
