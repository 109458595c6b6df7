/*
 * Concrete click-place view model; its constructor only forwards the event aggregator.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class ClickPlaceViewModel : ClickPlaceViewModelBase
    {
        public ClickPlaceViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
