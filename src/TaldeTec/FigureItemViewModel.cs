/*
 * Concrete FigureItem view model; it only passes the aggregator to its base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class FigureItemViewModel : FigureItemViewModelBase
    {
        public FigureItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
