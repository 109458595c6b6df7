/*
 * Concrete box item view model; its constructor only forwards the event aggregator.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class BoxItemObjViewModel : BoxItemObjViewModelBase
    {
        public BoxItemObjViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
