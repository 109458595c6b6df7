/*
 * Event carrying a list of trade record item view models in Records.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class RefreshTradeRecordEvent
    {
        public List<TradeRecordItemViewModel> Records { get; set; }
    }
}
