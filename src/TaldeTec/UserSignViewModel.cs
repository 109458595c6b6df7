/*
 * Sign-in view model that only hands its aggregator to the base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class UserSignViewModel : UserSignViewModelBase
    {
        public UserSignViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
