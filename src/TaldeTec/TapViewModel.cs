/*
 * Adds only a constructor that passes the event aggregator to TapViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class TapViewModel : TapViewModelBase
    {
        public TapViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
