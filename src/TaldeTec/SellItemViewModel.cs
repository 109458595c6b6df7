/*
 * Adds only a constructor that hands the event aggregator to SellItemViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class SellItemViewModel : SellItemViewModelBase
    {
        public SellItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
