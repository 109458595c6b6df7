/*
 * Concrete ExploreRoleItem view model with nothing added to its base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class ExploreRoleItemViewModel : ExploreRoleItemViewModelBase
    {
        public ExploreRoleItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
