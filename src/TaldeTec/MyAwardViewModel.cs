/*
 * Concrete view model; MyAwardViewModelBase gives it no state or commands.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class MyAwardViewModel : MyAwardViewModelBase
    {
        public MyAwardViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
