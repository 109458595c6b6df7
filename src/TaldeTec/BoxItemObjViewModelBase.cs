/*
 * View model base with no properties or commands; its constructor only passes the aggregator on.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class BoxItemObjViewModelBase : ViewModel
    {
        public BoxItemObjViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
