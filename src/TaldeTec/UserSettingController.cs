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
    }
}
