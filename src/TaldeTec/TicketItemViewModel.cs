/*
 * Concrete ticket list item view model, forwarding the aggregator to TicketItemViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class TicketItemViewModel : TicketItemViewModelBase
    {
        public TicketItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
