/*
 * Concrete public-place detail view model; it only forwards the event aggregator to its base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class PublicPlaceDetailInfoViewModel : PublicPlaceDetailInfoViewModelBase
    {
        public PublicPlaceDetailInfoViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
