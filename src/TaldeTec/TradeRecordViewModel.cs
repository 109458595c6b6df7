/*
 * Concrete trade record view model, forwarding the aggregator to TradeRecordViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class TradeRecordViewModel : TradeRecordViewModelBase
    {
        public TradeRecordViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
