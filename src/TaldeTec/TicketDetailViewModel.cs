/*
 * Concrete ticket detail view model; the aggregator goes straight to TicketDetailViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class TicketDetailViewModel : TicketDetailViewModelBase
    {
        public TicketDetailViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
