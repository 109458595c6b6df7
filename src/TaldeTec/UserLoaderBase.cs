/*
 * Registers the user-related view model managers and controllers with the container. Ten
 * controllers are held in backing fields, each exposed by an injectable property. Each property
 * getter creates an instance from the container and caches it if none was injected. Load pairs
 * each view model type with a new ViewModelManager and registers the matching controller right
 * after it. Load reads the controller through its property, so an injected instance is used in
 * preference to a created one.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    /// <summary>
    /// The Container used throughout is the one the SystemLoader base provides.
    /// </summary>
    public class UserLoaderBase : SystemLoader
    {
        /// <summary>
        /// Backing fields stay null until a controller is injected or first read through its
        /// property.
        /// </summary>
        private LoginController _LoginController;

        private LoginByCodeController _LoginByCodeController;

        private LogoutController _LogoutController;

        private SetPasswordController _SetPasswordController;

        private ThirdLoginController _ThirdLoginController;

        private UpdatePasswordController _UpdatePasswordController;

        private UserInfoController _UserInfoController;

        private IsAdministratorController _IsAdministratorController;

        private UserSettingController _UserSettingController;

        private PersonalInfoController _PersonalInfoController;

        /// <summary>
        /// [Inject] lets the container assign the controller, and the setter then replaces any
        /// cached one.
        /// </summary>
        [Inject]
        public virtual LoginController LoginController
        {
            // Returns the cached controller, or builds one with Container.CreateInstance and
            // caches it. The as cast gives null if the created object is not a LoginController, in
            // which case the next read tries again.
            get { return _LoginController ?? (_LoginController = Container.CreateInstance(typeof(LoginController)) as LoginController); }
            set { _LoginController = value; }
        }

        [Inject]
        public virtual LoginByCodeController LoginByCodeController
        {
            // Same lazy create-and-cache pattern as LoginController, repeated for each controller
            // below.
            get { return _LoginByCodeController ?? (_LoginByCodeController = Container.CreateInstance(typeof(LoginByCodeController)) as LoginByCodeController); }
            set { _LoginByCodeController = value; }
        }

        [Inject]
        public virtual LogoutController LogoutController
        {
            get { return _LogoutController ?? (_LogoutController = Container.CreateInstance(typeof(LogoutController)) as LogoutController); }
            set { _LogoutController = value; }
        }

        [Inject]
        public virtual SetPasswordController SetPasswordController
        {
            get { return _SetPasswordController ?? (_SetPasswordController = Container.CreateInstance(typeof(SetPasswordController)) as SetPasswordController); }
            set { _SetPasswordController = value; }
        }

        [Inject]
        public virtual ThirdLoginController ThirdLoginController
        {
            get { return _ThirdLoginController ?? (_ThirdLoginController = Container.CreateInstance(typeof(ThirdLoginController)) as ThirdLoginController); }
            set { _ThirdLoginController = value; }
        }

        [Inject]
        public virtual UpdatePasswordController UpdatePasswordController
        {
            get { return _UpdatePasswordController ?? (_UpdatePasswordController = Container.CreateInstance(typeof(UpdatePasswordController)) as UpdatePasswordController); }
            set { _UpdatePasswordController = value; }
        }

        [Inject]
        public virtual UserInfoController UserInfoController
        {
            get { return _UserInfoController ?? (_UserInfoController = Container.CreateInstance(typeof(UserInfoController)) as UserInfoController); }
            set { _UserInfoController = value; }
        }

        [Inject]
        public virtual IsAdministratorController IsAdministratorController
        {
            get { return _IsAdministratorController ?? (_IsAdministratorController = Container.CreateInstance(typeof(IsAdministratorController)) as IsAdministratorController); }
            set { _IsAdministratorController = value; }
        }

        [Inject]
        public virtual UserSettingController UserSettingController
        {
            get { return _UserSettingController ?? (_UserSettingController = Container.CreateInstance(typeof(UserSettingController)) as UserSettingController); }
            set { _UserSettingController = value; }
        }

        [Inject]
        public virtual PersonalInfoController PersonalInfoController
        {
            get { return _PersonalInfoController ?? (_PersonalInfoController = Container.CreateInstance(typeof(PersonalInfoController)) as PersonalInfoController); }
            // Assigning null clears the cache, so the next read creates a new controller.
            set { _PersonalInfoController = value; }
        }

        /// <summary>
        /// Each view-model manager is registered before its controller, whose injected manager resolves then.
        /// </summary>
        public override void Load()
        {
            // Each view model type gets its own new ViewModelManager instance.
            Container.RegisterViewModelManager<LoginViewModel>(new ViewModelManager<LoginViewModel>());
            // Reading the property here creates the controller when none was injected, so the same
            // instance is both cached and registered.
            Container.RegisterController<LoginController>(LoginController);
            Container.RegisterViewModelManager<LoginByCodeViewModel>(new ViewModelManager<LoginByCodeViewModel>());
            Container.RegisterController<LoginByCodeController>(LoginByCodeController);
            Container.RegisterViewModelManager<LogoutViewModel>(new ViewModelManager<LogoutViewModel>());
            Container.RegisterController<LogoutController>(LogoutController);
            Container.RegisterViewModelManager<SetPasswordViewModel>(new ViewModelManager<SetPasswordViewModel>());
            Container.RegisterController<SetPasswordController>(SetPasswordController);
            Container.RegisterViewModelManager<ThirdLoginViewModel>(new ViewModelManager<ThirdLoginViewModel>());
            Container.RegisterController<ThirdLoginController>(ThirdLoginController);
            Container.RegisterViewModelManager<UpdatePasswordViewModel>(new ViewModelManager<UpdatePasswordViewModel>());
            Container.RegisterController<UpdatePasswordController>(UpdatePasswordController);
            Container.RegisterViewModelManager<UserInfoViewModel>(new ViewModelManager<UserInfoViewModel>());
            Container.RegisterController<UserInfoController>(UserInfoController);
            Container.RegisterViewModelManager<IsAdministratorViewModel>(new ViewModelManager<IsAdministratorViewModel>());
            Container.RegisterController<IsAdministratorController>(IsAdministratorController);
            Container.RegisterViewModelManager<UserSettingViewModel>(new ViewModelManager<UserSettingViewModel>());
            Container.RegisterController<UserSettingController>(UserSettingController);
            Container.RegisterViewModelManager<PersonalInfoViewModel>(new ViewModelManager<PersonalInfoViewModel>());
            Container.RegisterController<PersonalInfoController>(PersonalInfoController);
        }
    }
}
