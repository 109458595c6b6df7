/*
 * Concrete explore list view model that only passes its event aggregator to the base.
 */
namespace TaldeTec
{
    public class ExploreListViewModel : ExploreListViewModelBase
    {
        
        public ExploreListViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
