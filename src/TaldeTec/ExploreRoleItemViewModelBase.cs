/*
 * Base ExploreRoleItem view model, empty: no properties, commands or serialization.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class ExploreRoleItemViewModelBase : ViewModel
    {
        public ExploreRoleItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
