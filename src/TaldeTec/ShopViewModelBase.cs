/*
 * Empty shop view model base; its constructor only passes the aggregator on.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class ShopViewModelBase : ViewModel
    {
        public ShopViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
