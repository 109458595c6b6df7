/*
 * View model with only a constructor, which passes the event aggregator to its generated base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class PlaceCommentsInfoViewModel : PlaceCommentsInfoViewModelBase
    {
        public PlaceCommentsInfoViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
