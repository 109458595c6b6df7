/*
 * Trade record view model base with no properties or commands; it only forwards the aggregator.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class TradeRecordViewModelBase : ViewModel
    {
        public TradeRecordViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
