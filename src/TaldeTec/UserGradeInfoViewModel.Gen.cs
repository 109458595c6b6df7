/*
 * Concrete grade info view model, forwarding the aggregator to UserGradeInfoViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class UserGradeInfoViewModel : UserGradeInfoViewModelBase
    {
        public UserGradeInfoViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
