/*
 * Event carrying a list of sell item view models in SellItems.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class RefreshSellsEvent
    {
        public List<SellItemViewModel> SellItems { get; set; }
    }
}
