/*
 * A Unity view base for username/password login that connects a LoginViewModel to two InputFields
 * and its Login command signal. InitializeViewModel seeds the model from the inspector strings
 * _Username and _Password. Bind links each InputField whose _Bind flag is on. The ExecuteLogin
 * overloads publish a LoginCommand with the view model as Sender, and LoginView extends this class
 * with password filtering.
 */
namespace TaldeTec
{
    using UnityEngine.UI;
    using UnityEngine.Serialization;
    using uFrame.Kernel;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    using System;
    using uFrame.Kernel.UnityEngine;
    using uFrame.MVVM.Bindings;

    public class LoginViewBase : ViewBase
    {
        /// <summary>
        /// The inspector's starting value for the model's Username, read only in
        /// InitializeViewModel.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _Username;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _Password;
        
        [UFGroup("Username")]
        [FormerlySerializedAs("_Usernameinput")]
        [SerializeField()]
        [HideInInspector()]
        protected InputField _UsernameInput;
        
        /// <summary>
        /// FormerlySerializedAs keeps InputField references saved under the older "_Passwordinput"
        /// name. LoginView also attaches its character filter to this field.
        /// </summary>
        [FormerlySerializedAs("_Passwordinput")]
        [UFGroup("Password")]
        [SerializeField()]
        [HideInInspector()]
        protected InputField _PasswordInput;

        [UFToggleGroup("Username")]
        [HideInInspector()]
        public bool _BindUsername = true;

        /// <summary>
        /// When this is false, the password field is not bound to the model, although LoginView
        /// still attaches its filter to it.
        /// </summary>
        [UFToggleGroup("Password")]
        [HideInInspector()]
        public bool _BindPassword = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// This must match the cast in the Login getter; a model of any other type makes that
        /// getter throw.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(LoginViewModel);
            }
        }
        
        public LoginViewModel Login
        {
            get
            {
                return ((LoginViewModel)(this.ViewModelObject));
            }
        }                
        
        /// <summary>
        /// After base setup, the inspector strings replace the model's current Username and
        /// Password.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            LoginViewModel vm = ((LoginViewModel)(model));
            vm.Username = this._Username;
            vm.Password = this._Password;
        }
        
        /// <summary>
        /// Each flag controls one binding on its own. LoginView runs this first and then adds its
        /// listener, so the password field gets both the binding and the filter.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindUsername)
            {
                this.BindInputFieldToProperty(this._UsernameInput, this.Login.UsernameProperty);
            }
            if (_BindPassword)
            {
                this.BindInputFieldToProperty(this._PasswordInput, this.Login.PasswordProperty);
            }
        }
        
        /// <summary>
        /// Builds a new LoginCommand with Sender set to the view model and publishes it on the
        /// Login signal.
        /// </summary>
        public virtual void ExecuteLogin()
        {
            this.Login.Login.OnNext(new LoginCommand() {
                        Sender = this.Login});
        }
        
        /// <summary>
        /// Sender is overwritten with this view model before publishing, whatever the caller put
        /// there.
        /// </summary>
        public virtual void ExecuteLogin(LoginCommand command)
        {
            command.Sender = this.Login;
            this.Login.Login.OnNext(command);
        }
    }
}
