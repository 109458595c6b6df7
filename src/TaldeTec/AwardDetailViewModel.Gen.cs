/*
 * Adds nothing to AwardDetailViewModelBase; the constructor only passes the event aggregator on.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class AwardDetailViewModel : AwardDetailViewModelBase
    {
        public AwardDetailViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
