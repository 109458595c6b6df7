/*
 * Video item view model that only hands its aggregator to the base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class VideoItemViewModel : VideoItemViewModelBase
    {
        public VideoItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
