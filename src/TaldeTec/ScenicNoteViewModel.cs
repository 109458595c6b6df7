/*
 * Concrete view model whose constructor passes the event aggregator to its base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class ScenicNoteViewModel : ScenicNoteViewModelBase
    {
        public ScenicNoteViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
