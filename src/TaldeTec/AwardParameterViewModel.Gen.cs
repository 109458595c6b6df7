/*
 * Concrete award-parameter view model; its constructor only hands the aggregator to the base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class AwardParameterViewModel : AwardParameterViewModelBase
    {
        public AwardParameterViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
