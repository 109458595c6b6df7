/*
 * Adds only a constructor that passes the event aggregator to ServeItemViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class ServeItemViewModel : ServeItemViewModelBase
    {
        public ServeItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
