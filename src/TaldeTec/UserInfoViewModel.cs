/*
 * Concrete user info view model, forwarding the aggregator to UserInfoViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class UserInfoViewModel : UserInfoViewModelBase
    {
        public UserInfoViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
