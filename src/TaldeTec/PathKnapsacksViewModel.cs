/*
 * View model with only a constructor, which passes the event aggregator to its base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class PathKnapsacksViewModel : PathKnapsacksViewModelBase
    {
        public PathKnapsacksViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
