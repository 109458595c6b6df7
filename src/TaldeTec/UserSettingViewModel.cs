/*
 * Settings view model that only hands its aggregator to the base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class UserSettingViewModel : UserSettingViewModelBase
    {
        public UserSettingViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
