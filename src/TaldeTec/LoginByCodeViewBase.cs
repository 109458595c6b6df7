/*
 * A Unity view for code-based login that connects a LoginByCodeViewModel to two InputFields and a
 * GetCodeButton component. InitializeViewModel seeds the model from the inspector strings
 * _Username and _Code. Bind then ties each InputField to its view model property unless that
 * field's _Bind flag is off. The Execute methods publish GetCode or LoginByCode commands on the
 * view model's signals, and each one sets the view model as Sender first.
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
    
    
    public class LoginByCodeViewBase : ViewBase
    {
        
        /// <summary>
        /// Serialized so a component can be assigned in the inspector. If it is left null, the
        /// GetCodeButton getter fills it on first use.
        /// </summary>
        [SerializeField()]
        private GetCodeButton _GetCodeButton;
        
        /// <summary>
        /// The inspector's starting value for the view model's Username. It is read only in
        /// InitializeViewModel.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _Username;

        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _Code;
        
        /// <summary>
        /// FormerlySerializedAs keeps scene references that were saved under the older lowercase
        /// "input" name. A further rename without a matching alias would drop the assigned
        /// InputField.
        /// </summary>
        [FormerlySerializedAs("_Usernameinput")]
        [SerializeField()]
        [UFGroup("Username")]
        [HideInInspector()]
        protected InputField _UsernameInput;
        
        [FormerlySerializedAs("_Codeinput")]
        [SerializeField()]
        [UFGroup("Code")]
        [HideInInspector()]
        protected InputField _CodeInput;
        
        /// <summary>
        /// When this is false, Bind skips the Username binding and _UsernameInput stays unconnected
        /// to the view model.
        /// </summary>
        [UFToggleGroup("Username")]
        [HideInInspector()]
        public bool _BindUsername = true;
        
        [UFToggleGroup("Code")]
        [HideInInspector()]
        public bool _BindCode = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// This must name the same type that the LoginByCode getter casts to. If a model of another
        /// type is attached, that cast throws.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(LoginByCodeViewModel);
            }
        }
        
        /// <summary>
        /// Typed access to ViewModelObject. It is null while no model is attached and throws
        /// InvalidCastException for a model of the wrong type.
        /// </summary>
        public LoginByCodeViewModel LoginByCode
        {
            get
            {
                return ((LoginByCodeViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Resolves the component lazily. The first read with a null field calls EnsureComponent on
        /// this GameObject and stores the result, and later reads return the stored field. A
        /// component assigned in the inspector is used as it is.
        /// </summary>
        public virtual GetCodeButton GetCodeButton
        {
            get
            {
                return this._GetCodeButton ?? (this._GetCodeButton = this.gameObject.EnsureComponent<GetCodeButton>());
            }
        }
        
        /// <summary>
        /// Base setup runs first. Then the inspector strings overwrite the model's Username and
        /// Code, replacing whatever values the model held.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            LoginByCodeViewModel vm = ((LoginByCodeViewModel)(model));
            vm.Username = this._Username;
            vm.Code = this._Code;
        }
        
        /// <summary>
        /// Each enabled flag links its InputField to the matching view model property. The two
        /// bindings are independent, so turning off one flag leaves the other field bound.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindUsername)
            {
                this.BindInputFieldToProperty(this._UsernameInput, this.LoginByCode.UsernameProperty);
            }
            if (_BindCode)
            {
                this.BindInputFieldToProperty(this._CodeInput, this.LoginByCode.CodeProperty);
            }
        }
        
        /// <summary>
        /// The parameterless form builds a new GetCodeCommand with Sender already set to the view
        /// model, then publishes it on GetCode.
        /// </summary>
        public virtual void ExecuteGetCode()
        {
            this.LoginByCode.GetCode.OnNext(new GetCodeCommand() {
                        Sender = this.LoginByCode});
        }
        
        public virtual void ExecuteLoginByCode()
        {
            this.LoginByCode.LoginByCode.OnNext(new LoginByCodeCommand() {
                        Sender = this.LoginByCode});
        }
        
        /// <summary>
        /// For a command built by the caller. Sender is overwritten with this view model whatever
        /// the caller set, then the command goes out on GetCode.
        /// </summary>
        public virtual void ExecuteGetCode(GetCodeCommand command)
        {
            command.Sender = this.LoginByCode;
            this.LoginByCode.GetCode.OnNext(command);
        }
        
        /// <summary>
        /// Works like the GetCode overload: Sender is replaced with this view model before the
        /// command is published on the LoginByCode signal.
        /// </summary>
        public virtual void ExecuteLoginByCode(LoginByCodeCommand command)
        {
            command.Sender = this.LoginByCode;
            this.LoginByCode.LoginByCode.OnNext(command);
        }
    }
}
