/*
 * Partial view model whose constructor only passes the event aggregator to its base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class IsAdministratorViewModel : IsAdministratorViewModelBase
    {
        public IsAdministratorViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
