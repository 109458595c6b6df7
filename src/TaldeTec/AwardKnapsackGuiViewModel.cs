/*
 * Concrete knapsack GUI view model; its constructor only forwards the event aggregator.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class AwardKnapsackGuiViewModel : AwardKnapsackGuiViewModelBase
    {
        public AwardKnapsackGuiViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
