/*
 * View model base with no properties or commands; its constructor only passes the aggregator on.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class AwardKnapsackGuiViewModelBase : ViewModel
    {
        public AwardKnapsackGuiViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
