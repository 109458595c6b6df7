/*
 * Concrete knapsacks view model; its state and signals all come from KnapsacksViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class KnapsacksViewModel : KnapsacksViewModelBase
    {
        public KnapsacksViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
