/*
 * Defines uFrame MVVM controllers for the login, code login, logout, third-party login and
 * password view models. For each view model type, a base controller binds the view model's command
 * actions to handler methods and registers the view model in an injected manager. The derived
 * controllers override the empty hooks to call UserService. Control flows from a command to its
 * Handler method, then to the virtual hook, then to a private async method. That method reports
 * its outcome by publishing an event such as LoginEvent or UpdatePasswordEvent, not by returning a
 * value. Initialize must run before commands fire, since it assigns the command actions.
 */
namespace TaldeTec {
	using System;
	using UnityEngine;
	using uFrame.Attributes;
	using uFrame.Models;
	using uFrame.Kernel;
	using System.Collections.Generic;
	using uFrame.Serialization;
	using uFrame.MVVM;
	using uFrame.MVVM.ViewModels;
	using uFrame.IOC;
	using uFrame.MVVM.Services;
	using TaldeTec.SimpleClasses;
	
    /// <summary>
    /// Base controller for the code-login view model, which exposes two commands: requesting a
    /// verification code and logging in with that code.
    /// </summary>
    public class LoginByCodeControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<LoginByCodeViewModel> _LoginByCodeViewModelManager;
        
        /// <summary>
        /// The container injects this manager under the key LoginByCode. Until then it is null, and
        /// LoginByCodeViewModels or InitializeLoginByCode would throw a NullReferenceException.
        /// </summary>
        [uFrame.IOC.Inject("LoginByCode")]
        public uFrame.MVVM.ViewModels.IViewModelManager<LoginByCodeViewModel> LoginByCodeViewModelManager {
            get {
                return this._LoginByCodeViewModelManager;
            }
            set {
                this._LoginByCodeViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Returns the manager's collection directly, so it reflects Add and Remove calls made
        /// during initialize and dispose.
        /// </summary>
        public System.Collections.Generic.IEnumerable<LoginByCodeViewModel> LoginByCodeViewModels {
            get {
                return LoginByCodeViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if a view model of another type is passed in.
        /// </summary>
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            InitializeLoginByCode(((LoginByCodeViewModel)(viewModel)));
        }
        
        public virtual LoginByCodeViewModel CreateLoginByCode() {
            // Each call gets a fresh GUID string as its identifier, so repeated creates never
            // share an id.
            return ((LoginByCodeViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            // Builds a bare instance that shares this controller's EventAggregator; command wiring
            // and manager registration happen only in InitializeLoginByCode.
            return new LoginByCodeViewModel(this.EventAggregator);
        }

		/// <summary>
		/// Binds both commands to this controller's handlers and then registers the view model.
		/// DisposingViewModel undoes the registration, so the two must stay paired.
		/// </summary>
		public virtual void InitializeLoginByCode(LoginByCodeViewModel viewModel) {
            viewModel.GetCode.Action = GetCodeHandler;
            viewModel.LoginByCode.Action = LoginByCodeHandler;
            this.LoginByCodeViewModelManager.Add(viewModel);
        }

		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.LoginByCodeViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty hooks; LoginByCodeController overrides both to do the real work.
        /// </summary>
        public virtual void GetCode(LoginByCodeViewModel viewModel) {
        }
        
        public virtual void LoginByCode(LoginByCodeViewModel viewModel) {
        }
        
        public virtual void GetCodeHandler(GetCodeCommand command) {
            // The as cast yields null when the sender is not a LoginByCodeViewModel, and the hook
            // then receives null.
            GetCode(command.Sender as LoginByCodeViewModel);
        }
        
        public virtual void LoginByCodeHandler(LoginByCodeCommand command) {
            LoginByCode(command.Sender as LoginByCodeViewModel);
        }

	}
    
    /// <summary>
    /// Base controller for the password-login view model. It follows the same pattern as
    /// LoginByCodeControllerBase but has a single Login command.
    /// </summary>
    public class LoginControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<LoginViewModel> _LoginViewModelManager;
        
        /// <summary>
        /// Injected under the key Login, and must be set before any view model is initialized.
        /// </summary>
        [uFrame.IOC.Inject("Login")]
        public uFrame.MVVM.ViewModels.IViewModelManager<LoginViewModel> LoginViewModelManager {
            get {
                return this._LoginViewModelManager;
            }
            set {
                this._LoginViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<LoginViewModel> LoginViewModels {
            get {
                return LoginViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            InitializeLogin(((LoginViewModel)(viewModel)));
        }
        
        public virtual LoginViewModel CreateLogin() {
            return ((LoginViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new LoginViewModel(this.EventAggregator);
        }

		/// <summary>
		/// Binds the Login command's action and registers the view model in the manager.
		/// </summary>
		public virtual void InitializeLogin(LoginViewModel viewModel) {
            viewModel.Login.Action = LoginHandler;
            this.LoginViewModelManager.Add(viewModel);
        }

		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.LoginViewModelManager.Remove(viewModel);
        }
        
        public virtual void Login(LoginViewModel viewModel) {
        }
        
        public virtual void LoginHandler(LoginCommand command) {
            // Hands the sender, cast with as, to the overridable Login hook; LoginController
            // overrides it.
            Login(command.Sender as LoginViewModel);
        }

	}
    
    /// <summary>
    /// Base controller for the logout view model, with one Logout command and its manager injected
    /// under the key Logout.
    /// </summary>
    public class LogoutControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<LogoutViewModel> _LogoutViewModelManager;
        
        [uFrame.IOC.Inject("Logout")]
        public uFrame.MVVM.ViewModels.IViewModelManager<LogoutViewModel> LogoutViewModelManager {
            get {
                return this._LogoutViewModelManager;
            }
            set {
                this._LogoutViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<LogoutViewModel> LogoutViewModels {
            get {
                return LogoutViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            InitializeLogout(((LogoutViewModel)(viewModel)));
        }
        
        public virtual LogoutViewModel CreateLogout() {
            return ((LogoutViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new LogoutViewModel(this.EventAggregator);
        }

		/// <summary>
		/// Binds the Logout command's action and registers the view model in the manager.
		/// </summary>
		public virtual void InitializeLogout(LogoutViewModel viewModel) {
            viewModel.Logout.Action = LogoutHandler;
            this.LogoutViewModelManager.Add(viewModel);
        }

		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.LogoutViewModelManager.Remove(viewModel);
        }
        
        public virtual void Logout(LogoutViewModel viewModel) {
        }
        
        public virtual void LogoutHandler(LogoutCommand command) {
            Logout(command.Sender as LogoutViewModel);
        }

	}
    
    /// <summary>
    /// Base controller for the set-password view model. SetPassword is an empty hook here, so a
    /// command does nothing unless a subclass overrides it.
    /// </summary>
    public class SetPasswordControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<SetPasswordViewModel> _SetPasswordViewModelManager;
        
        [uFrame.IOC.Inject("SetPassword")]
        public uFrame.MVVM.ViewModels.IViewModelManager<SetPasswordViewModel> SetPasswordViewModelManager {
            get {
                return this._SetPasswordViewModelManager;
            }
            set {
                this._SetPasswordViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<SetPasswordViewModel> SetPasswordViewModels {
            get {
                return SetPasswordViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            InitializeSetPassword(((SetPasswordViewModel)(viewModel)));
        }
        
        public virtual SetPasswordViewModel CreateSetPassword() {
            return ((SetPasswordViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new SetPasswordViewModel(this.EventAggregator);
        }

		/// <summary>
		/// Binds the SetPassword command's action and registers the view model in the manager.
		/// </summary>
		public virtual void InitializeSetPassword(SetPasswordViewModel viewModel) {
            viewModel.SetPassword.Action = SetPasswordHandler;
            this.SetPasswordViewModelManager.Add(viewModel);
        }

		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.SetPasswordViewModelManager.Remove(viewModel);
        }
        
        public virtual void SetPassword(SetPasswordViewModel viewModel) {
        }
        
        public virtual void SetPasswordHandler(SetPasswordCommand command) {
            SetPassword(command.Sender as SetPasswordViewModel);
        }

	}
    
    /// <summary>
    /// Base controller for the third-party login view model, which has three separate commands,
    /// each with its own handler and hook.
    /// </summary>
    public class ThirdLoginControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<ThirdLoginViewModel> _ThirdLoginViewModelManager;
        
        [uFrame.IOC.Inject("ThirdLogin")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ThirdLoginViewModel> ThirdLoginViewModelManager {
            get {
                return this._ThirdLoginViewModelManager;
            }
            set {
                this._ThirdLoginViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<ThirdLoginViewModel> ThirdLoginViewModels {
            get {
                return ThirdLoginViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            InitializeThirdLogin(((ThirdLoginViewModel)(viewModel)));
        }
        
        public virtual ThirdLoginViewModel CreateThirdLogin() {
            return ((ThirdLoginViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new ThirdLoginViewModel(this.EventAggregator);
        }

		/// <summary>
		/// Binds all three commands before registration, so any of them can fire as soon as the
		/// view model is in the manager.
		/// </summary>
		public virtual void InitializeThirdLogin(ThirdLoginViewModel viewModel) {
            viewModel.LoginWX.Action = LoginWXHandler;
            viewModel.LoginWEIBO.Action = LoginWEIBOHandler;
            viewModel.LoginQQ.Action = LoginQQHandler;
            this.ThirdLoginViewModelManager.Add(viewModel);
        }

		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.ThirdLoginViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// The three hooks are empty, so a command does nothing unless a subclass overrides its
        /// hook.
        /// </summary>
        public virtual void LoginWX(ThirdLoginViewModel viewModel) {
        }
        
        public virtual void LoginWEIBO(ThirdLoginViewModel viewModel) {
        }
        
        public virtual void LoginQQ(ThirdLoginViewModel viewModel) {
        }
        
        public virtual void LoginWXHandler(LoginWXCommand command) {
            LoginWX(command.Sender as ThirdLoginViewModel);
        }
        
        public virtual void LoginWEIBOHandler(LoginWEIBOCommand command) {
            LoginWEIBO(command.Sender as ThirdLoginViewModel);
        }
        
        public virtual void LoginQQHandler(LoginQQCommand command) {
            LoginQQ(command.Sender as ThirdLoginViewModel);
        }

	}
    
    /// <summary>
    /// Base controller for the update-password view model, with its manager injected under the key
    /// UpdatePassword.
    /// </summary>
    public class UpdatePasswordControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<UpdatePasswordViewModel> _UpdatePasswordViewModelManager;
        
        [uFrame.IOC.Inject("UpdatePassword")]
        public uFrame.MVVM.ViewModels.IViewModelManager<UpdatePasswordViewModel> UpdatePasswordViewModelManager {
            get {
                return this._UpdatePasswordViewModelManager;
            }
            set {
                this._UpdatePasswordViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<UpdatePasswordViewModel> UpdatePasswordViewModels {
            get {
                return UpdatePasswordViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            InitializeUpdatePassword(((UpdatePasswordViewModel)(viewModel)));
        }
        
        public virtual UpdatePasswordViewModel CreateUpdatePassword() {
            return ((UpdatePasswordViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new UpdatePasswordViewModel(this.EventAggregator);
        }

		/// <summary>
		/// Binds the UpdatePassword command's action and registers the view model in the manager.
		/// </summary>
		public virtual void InitializeUpdatePassword(UpdatePasswordViewModel viewModel) {
            viewModel.UpdatePassword.Action = UpdatePasswordHandler;
            this.UpdatePasswordViewModelManager.Add(viewModel);
        }

		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.UpdatePasswordViewModelManager.Remove(viewModel);
        }
        
        public virtual void UpdatePassword(UpdatePasswordViewModel viewModel) {
        }
        
        public virtual void UpdatePasswordHandler(UpdatePasswordCommand command) {
            UpdatePassword(command.Sender as UpdatePasswordViewModel);
        }

	}

	/// <summary>
	/// Code-login controller whose overrides forward the view model's username and code to
	/// UserService.
	/// </summary>
	public class LoginByCodeController : LoginByCodeControllerBase {
        
        /// <summary>
        /// Both services are property-injected, so they are null until the container has filled
        /// this controller.
        /// </summary>
        [uFrame.IOC.Inject]
        public UserService UserService {
            get;
            set;
        }
        
        [uFrame.IOC.Inject]
        public CommonService CommonService {
            get;
            set;
        }

		public override void InitializeLoginByCode(LoginByCodeViewModel viewModel) {
            base.InitializeLoginByCode(viewModel);
        }

		/// <summary>
		/// Username and Code are read at the moment the command fires; later edits to the view
		/// model do not affect this request.
		/// </summary>
		public override void LoginByCode(LoginByCodeViewModel viewModel) {
            base.LoginByCode(viewModel);
            LoginByCodeImpl(viewModel.Username, viewModel.Code);
        }

		public override void GetCode(LoginByCodeViewModel viewModel) {
            base.GetCode(viewModel);
            GetCodeByUserName(viewModel.Username);
        }

		/// <summary>
		/// As an async void method, callers cannot await it or catch its exceptions, and the result
		/// of RequestVerificationCode is discarded.
		/// </summary>
		private async void GetCodeByUserName(string userName)
        {
            await UserService.RequestVerificationCode(userName);
        }

		private async void LoginByCodeImpl(string username, string code)
        {
            // When the network check fails, only a hint is published and no LoginEvent follows, so
            // listeners waiting for LoginEvent get nothing in that case.
            if (!await CommonService.CheckNet())
            {
                this.Publish(new ShowHintCommand("网络连接异常"));

                return;
            }
            var loginResult = await UserService.LoginByCode(username, code);
        
            // Only IsSuccess is forwarded; anything else in loginResult stays here.
            this.Publish(new LoginEvent() { IsSuccess = loginResult.IsSuccess });

        }
	}

	/// <summary>
	/// Password-login controller that mirrors LoginByCodeController but calls LoginByPassword.
	/// </summary>
	public class LoginController : LoginControllerBase {
        
        [uFrame.IOC.Inject]
        public UserService UserService {
            get;
            set;
        }
        
        [uFrame.IOC.Inject]
        public CommonService CommonService {
            get;
            set;
        }

		public override void InitializeLogin(LoginViewModel viewModel) {
            base.InitializeLogin(viewModel);
        }

		public override void Login(LoginViewModel viewModel) {
            base.Login(viewModel);
            LoginImpl(viewModel.Username, viewModel.Password);
        }


		/// <summary>
		/// Checks the network first and publishes a hint on failure. Otherwise it publishes a
		/// LoginEvent carrying only the success flag, the same event that BindPhoneGui listens for.
		/// </summary>
		private async void LoginImpl(string username, string password)
        {
            if (!await CommonService.CheckNet())
            {
                this.Publish(new ShowHintCommand("网络连接异常"));

                return;
            }
            var loginResult = await UserService.LoginByPassword(username, password);
        
            this.Publish(new LoginEvent() { IsSuccess = loginResult.IsSuccess });

        }
	}

	/// <summary>
	/// Logout controller that forwards the Logout command to UserService.
	/// </summary>
	public class LogoutController : LogoutControllerBase {
        
        [uFrame.IOC.Inject]
        public UserService UserService {
            get;
            set;
        }

		public override void InitializeLogout(LogoutViewModel viewModel) {
            base.InitializeLogout(viewModel);
        }

		public override void Logout(LogoutViewModel viewModel) {
            base.Logout(viewModel);
            // Called synchronously, with no network check and no event published afterwards.
            UserService.Logout();
        }
	}

	/// <summary>
	/// Update-password controller that passes the old and new passwords to UserService.
	/// </summary>
	public class UpdatePasswordController : UpdatePasswordControllerBase {
        
        [uFrame.IOC.Inject]
        public UserService UserService {
            get;
            set;
        }

		public override void InitializeUpdatePassword(UpdatePasswordViewModel viewModel) {
            base.InitializeUpdatePassword(viewModel);
        }

		public override void UpdatePassword(UpdatePasswordViewModel viewModel) {
            base.UpdatePassword(viewModel);
            UpdatePasswordImpl(viewModel.OldPassword, viewModel.NewPassword);
        }

		/// <summary>
		/// Unlike the login paths there is no network check. The outcome, true or false, is
		/// published as an UpdatePasswordEvent, and callers cannot await this async void method.
		/// </summary>
		private async void UpdatePasswordImpl(string oldPassword, string newPassword)
        {
            bool isSuccess = await UserService.UpdateUserPassword(oldPassword,newPassword);
            Publish(new UpdatePasswordEvent(isSuccess));
        }
	}
}
