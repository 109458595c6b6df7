/*
 * Concrete award view model; its constructor only forwards the event aggregator.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class AwardViewModel : AwardViewModelBase
    {
        public AwardViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
