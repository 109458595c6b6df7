/*
 * View model with only a constructor, which hands the event aggregator to its generated base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class PlaceDetailInfoViewModel : PlaceDetailInfoViewModelBase
    {
        public PlaceDetailInfoViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
