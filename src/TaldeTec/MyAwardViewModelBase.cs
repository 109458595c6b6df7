/*
 * View model base with no state or commands; it only passes the aggregator to ViewModel.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class MyAwardViewModelBase : ViewModel
    {
        public MyAwardViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
