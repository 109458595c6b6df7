using FensaBex.Common;

namespace TaldeTec
{
    public class UserSettingController : UserSettingControllerBase
    {
        private UserSettingViewModel _SingletonVM;

        /// <summary>
        /// The one settings view model, registered under "UserSetting" on first read; its user
        /// (ShakeHelper) initializes it.
        /// </summary>
        public UserSettingViewModel SingletonVM
        {
            get { return _SingletonVM ?? (_SingletonVM = (UserSettingViewModel)CreateEmpty("UserSetting")); }
        }

        /// <summary>
        /// The vibration switch starts as the user left it (SettingHelper.shake).
        /// </summary>
        public override void InitializeUserSetting(UserSettingViewModel viewModel)
        {
            viewModel.EnableShake = SettingHelper.shake;
            base.InitializeUserSetting(viewModel);
        }
    }
}
