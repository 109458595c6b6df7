/*
 * Base ExploreRoleDialogItem view model; it declares no properties, commands or serialization.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class ExploreRoleDialogItemViewModelBase : ViewModel
    {
        public ExploreRoleDialogItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
