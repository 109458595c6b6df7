/*
 * Creates UserSetting view models with the controller's EventAggregator, adds each to the injected
 * "UserSetting" manager when it is initialized and removes it when it is disposed.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class UserSettingControllerBase : Controller
    {
        [Inject("UserSetting")]
        public IViewModelManager<UserSettingViewModel> UserSettingViewModelManager { get; set; }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeUserSetting((UserSettingViewModel)viewModel);
        }

        public override ViewModel CreateEmpty()
        {
            return new UserSettingViewModel(EventAggregator);
        }

        public virtual void InitializeUserSetting(UserSettingViewModel viewModel)
        {
            // Overrides such as UserSettingController must call this base method, or the view
            // model never reaches the manager.
            UserSettingViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            UserSettingViewModelManager.Remove(viewModel);
        }
    }
}
