/*
 * A Unity view for changing a password that connects an UpdatePasswordViewModel to an old-password
 * InputField, a new-password InputField and its UpdatePassword signal. InitializeViewModel copies
 * the inspector strings _NewPassword and _OldPassword into the model. Bind links each InputField
 * whose _Bind flag is on. The ExecuteUpdatePassword overloads publish an UpdatePasswordCommand
 * with the view model as Sender.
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
    
    
    public class UpdatePasswordViewBase : ViewBase
    {
        
        /// <summary>
        /// The inspector's starting value for the model's NewPassword, read only in
        /// InitializeViewModel.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _NewPassword;

        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _OldPassword;

        /// <summary>
        /// FormerlySerializedAs keeps an InputField saved under "_OldPasswordinput" assigned after
        /// the rename.
        /// </summary>
        [SerializeField()]
        [UFGroup("OldPassword")]
        [FormerlySerializedAs("_OldPasswordinput")]
        [HideInInspector()]
        protected InputField _OldPasswordInput;
        
        [SerializeField()]
        [UFGroup("NewPassword")]
        [FormerlySerializedAs("_NewPasswordinput")]
        [HideInInspector()]
        protected InputField _NewPasswordInput;
        
        /// <summary>
        /// When this is false, Bind leaves _OldPasswordInput unconnected to OldPassword.
        /// </summary>
        [UFToggleGroup("OldPassword")]
        [HideInInspector()]
        public bool _BindOldPassword = true;

        [UFToggleGroup("NewPassword")]
        [HideInInspector()]
        public bool _BindNewPassword = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType
        {
            get
            {
                return typeof(UpdatePasswordViewModel);
            }
        }
        
        /// <summary>
        /// Typed access to ViewModelObject. It is null with no model attached and throws for a
        /// model that is not an UpdatePasswordViewModel.
        /// </summary>
        public UpdatePasswordViewModel UpdatePassword
        {
            get
            {
                return ((UpdatePasswordViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// The NewPassword and OldPassword setters write through P&lt;string&gt; objects that
        /// UpdatePasswordViewModelBase.Bind creates. If the model is not bound yet, these
        /// assignments throw NullReferenceException.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            UpdatePasswordViewModel vm = ((UpdatePasswordViewModel)(model));
            vm.NewPassword = this._NewPassword;
            vm.OldPassword = this._OldPassword;
        }
        
        /// <summary>
        /// Each flag controls its binding independently. Both bindings read properties that are
        /// null until the view model's Bind has run.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindOldPassword)
            {
                this.BindInputFieldToProperty(this._OldPasswordInput, this.UpdatePassword.OldPasswordProperty);
            }
            if (_BindNewPassword)
            {
                this.BindInputFieldToProperty(this._NewPasswordInput, this.UpdatePassword.NewPasswordProperty);
            }
        }
        
        /// <summary>
        /// Builds a new UpdatePasswordCommand with Sender already set to the view model and
        /// publishes it on UpdatePassword.
        /// </summary>
        public virtual void ExecuteUpdatePassword()
        {
            this.UpdatePassword.UpdatePassword.OnNext(new UpdatePasswordCommand() {
                        Sender = this.UpdatePassword});
        }
        
        /// <summary>
        /// Sender is overwritten with this view model whatever the caller set, then the command is
        /// published.
        /// </summary>
        public virtual void ExecuteUpdatePassword(UpdatePasswordCommand command)
        {
            command.Sender = this.UpdatePassword;
            this.UpdatePassword.UpdatePassword.OnNext(command);
        }
    }
}
