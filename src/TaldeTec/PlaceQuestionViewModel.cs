/*
 * Concrete question view model; it only forwards the event aggregator to its base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class PlaceQuestionViewModel : PlaceQuestionViewModelBase
    {
        public PlaceQuestionViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
