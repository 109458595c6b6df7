/*
 * Concrete view model; its state comes entirely from MyAwardItemViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class MyAwardItemViewModel : MyAwardItemViewModelBase
    {
        public MyAwardItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
