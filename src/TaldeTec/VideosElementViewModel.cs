/*
 * Video list view model that only hands its aggregator to the base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class VideosElementViewModel : VideosElementViewModelBase
    {
        public VideosElementViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
