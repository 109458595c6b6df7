/*
 * Concrete ExploreAR view model; adds nothing beyond its base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class ExploreARViewModel : ExploreARViewModelBase
    {
        public ExploreARViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
