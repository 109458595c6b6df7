/*
 * Concrete grade screen view model, forwarding the aggregator to UserGradeGuiViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class UserGradeGuiViewModel : UserGradeGuiViewModelBase
    {
        public UserGradeGuiViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
