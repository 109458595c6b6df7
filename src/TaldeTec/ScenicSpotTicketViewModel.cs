/*
 * Concrete view model; its constructor only hands the event aggregator to its base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class ScenicSpotTicketViewModel : ScenicSpotTicketViewModelBase
    {
        public ScenicSpotTicketViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
