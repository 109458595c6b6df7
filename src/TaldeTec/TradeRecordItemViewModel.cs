/*
 * Concrete trade record row view model, forwarding the aggregator to TradeRecordItemViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class TradeRecordItemViewModel : TradeRecordItemViewModelBase
    {
        public TradeRecordItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
