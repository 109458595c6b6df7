/*
 * Base ExploreAR view model with no properties or commands of its own.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class ExploreARViewModelBase : ViewModel
    {
        public ExploreARViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
