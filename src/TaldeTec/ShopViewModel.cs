/*
 * Concrete shop view model; only forwards the aggregator to its base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class ShopViewModel : ShopViewModelBase
    {
        public ShopViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
