/*
 * A Unity view for setting a password that connects a SetPasswordViewModel to two InputFields and
 * its SetPassword signal. InitializeViewModel copies the inspector strings _Password1 and
 * _Password2 into the model. Bind links each InputField whose _Bind flag is on. The
 * ExecuteSetPassword overloads publish a SetPasswordCommand with the view model as Sender.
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
    
    
    public class SetPasswordViewBase : ViewBase
    {
        
        /// <summary>
        /// The inspector's starting value for the model's Password1, read only in
        /// InitializeViewModel.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _Password1;

        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _Password2;

        /// <summary>
        /// FormerlySerializedAs keeps an InputField saved under "_Password1input" assigned after
        /// the rename to _Password1Input.
        /// </summary>
        [SerializeField()]
        [UFGroup("Password1")]
        [FormerlySerializedAs("_Password1input")]
        [HideInInspector()]
        protected InputField _Password1Input;
        
        [SerializeField()]
        [UFGroup("Password2")]
        [FormerlySerializedAs("_Password2input")]
        [HideInInspector()]
        protected InputField _Password2Input;
        
        /// <summary>
        /// When this is false, Bind skips linking _Password1Input, so typing there does not reach
        /// Password1.
        /// </summary>
        [UFToggleGroup("Password1")]
        [HideInInspector()]
        public bool _BindPassword1 = true;

        [UFToggleGroup("Password2")]
        [HideInInspector()]
        public bool _BindPassword2 = true;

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
                return typeof(SetPasswordViewModel);
            }
        }
        
        /// <summary>
        /// Typed access to ViewModelObject. It is null with no model attached and throws for a
        /// model that is not a SetPasswordViewModel.
        /// </summary>
        public SetPasswordViewModel SetPassword
        {
            get
            {
                return ((SetPasswordViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// The Password1 and Password2 setters write through the model's P&lt;string&gt; objects,
        /// which SetPasswordViewModelBase.Bind creates. The model must therefore be bound before
        /// this copy, or the setters throw NullReferenceException.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            SetPasswordViewModel vm = ((SetPasswordViewModel)(model));
            vm.Password1 = this._Password1;
            vm.Password2 = this._Password2;
        }
        
        /// <summary>
        /// Reads Password1Property and Password2Property, which are null until the view model's own
        /// Bind has run. Each flag controls its binding independently.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindPassword1)
            {
                this.BindInputFieldToProperty(this._Password1Input, this.SetPassword.Password1Property);
            }
            if (_BindPassword2)
            {
                this.BindInputFieldToProperty(this._Password2Input, this.SetPassword.Password2Property);
            }
        }
        
        /// <summary>
        /// Builds a new SetPasswordCommand with Sender set to the view model and publishes it. By
        /// contrast, the view model's own ExecuteSetPassword leaves Sender unset.
        /// </summary>
        public virtual void ExecuteSetPassword()
        {
            this.SetPassword.SetPassword.OnNext(new SetPasswordCommand() {
                        Sender = this.SetPassword});
        }
        
        /// <summary>
        /// Sender is overwritten with this view model whatever the caller set, then the command is
        /// published on SetPassword.
        /// </summary>
        public virtual void ExecuteSetPassword(SetPasswordCommand command)
        {
            command.Sender = this.SetPassword;
            this.SetPassword.SetPassword.OnNext(command);
        }
    }
}
