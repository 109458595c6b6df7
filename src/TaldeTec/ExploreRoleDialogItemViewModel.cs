/*
 * Concrete ExploreRoleDialogItem view model; it only forwards the aggregator to its base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class ExploreRoleDialogItemViewModel : ExploreRoleDialogItemViewModelBase
    {
        public ExploreRoleDialogItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
