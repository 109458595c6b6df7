/*
 * A Unity view for third-party login that binds three GameObjects, _LoginQQTarget,
 * _LoginWEIBOTarget and _LoginWXTarget, to the matching signals on a ThirdLoginViewModel. It has
 * no inputs or inspector strings, so InitializeViewModel adds nothing to base setup. Bind wires
 * each target whose _Bind flag is on. The Execute overloads publish LoginWX, LoginWEIBO or LoginQQ
 * commands after setting the view model as Sender.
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
    
    
    public class ThirdLoginViewBase : ViewBase
    {
        
        /// <summary>
        /// Each FormerlySerializedAs keeps a target saved under its older lowercase "target" name
        /// assigned after the rename.
        /// </summary>
        [FormerlySerializedAs("_LoginQQtarget")]
        [SerializeField()]
        [UFGroup("LoginQQ")]
        [HideInInspector()]
        protected GameObject _LoginQQTarget;
        
        [FormerlySerializedAs("_LoginWEIBOtarget")]
        [SerializeField()]
        [UFGroup("LoginWEIBO")]
        [HideInInspector()]
        protected GameObject _LoginWEIBOTarget;
        
        [FormerlySerializedAs("_LoginWXtarget")]
        [SerializeField()]
        [UFGroup("LoginWX")]
        [HideInInspector()]
        protected GameObject _LoginWXTarget;

        /// <summary>
        /// Each of these flags gates one binding. Turning one off leaves only that target unbound.
        /// </summary>
        [UFToggleGroup("LoginQQ")]
        [HideInInspector()]
        public bool _BindLoginQQ = true;
        
        [UFToggleGroup("LoginWEIBO")]
        [HideInInspector()]
        public bool _BindLoginWEIBO = true;

        [UFToggleGroup("LoginWX")]
        [HideInInspector()]
        public bool _BindLoginWX = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// This must match the cast in the ThirdLogin getter; a model of another type makes that
        /// getter throw.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(ThirdLoginViewModel);
            }
        }
        
        /// <summary>
        /// Typed access to ViewModelObject, which is null when no model is attached.
        /// </summary>
        public ThirdLoginViewModel ThirdLogin
        {
            get
            {
                return ((ThirdLoginViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        /// <summary>
        /// Reads LoginQQ, LoginWEIBO and LoginWX, which ThirdLoginViewModelBase.Bind creates, so
        /// the model must be bound before this runs or null signals are passed. The three bindings
        /// are independent of one another.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindLoginQQ)
            {
                this.BindGameObjectToCommand(this._LoginQQTarget, this.ThirdLogin.LoginQQ);
            }
            if (_BindLoginWEIBO)
            {
                this.BindGameObjectToCommand(this._LoginWEIBOTarget, this.ThirdLogin.LoginWEIBO);
            }
            if (_BindLoginWX)
            {
                this.BindGameObjectToCommand(this._LoginWXTarget, this.ThirdLogin.LoginWX);
            }
        }
        
        /// <summary>
        /// Each parameterless Execute method builds a new command with Sender set to the view model
        /// and publishes it on the matching signal.
        /// </summary>
        public virtual void ExecuteLoginWX()
        {
            this.ThirdLogin.LoginWX.OnNext(new LoginWXCommand() {
                        Sender = this.ThirdLogin});
        }
        
        public virtual void ExecuteLoginWEIBO()
        {
            this.ThirdLogin.LoginWEIBO.OnNext(new LoginWEIBOCommand() {
                        Sender = this.ThirdLogin});
        }
        
        public virtual void ExecuteLoginQQ()
        {
            this.ThirdLogin.LoginQQ.OnNext(new LoginQQCommand() {
                        Sender = this.ThirdLogin});
        }
        
        /// <summary>
        /// Each overload that takes a command overwrites the caller's Sender with this view model
        /// before publishing it.
        /// </summary>
        public virtual void ExecuteLoginWX(LoginWXCommand command)
        {
            command.Sender = this.ThirdLogin;
            this.ThirdLogin.LoginWX.OnNext(command);
        }
        
        public virtual void ExecuteLoginWEIBO(LoginWEIBOCommand command)
        {
            command.Sender = this.ThirdLogin;
            this.ThirdLogin.LoginWEIBO.OnNext(command);
        }
        
        public virtual void ExecuteLoginQQ(LoginQQCommand command)
        {
            command.Sender = this.ThirdLogin;
            this.ThirdLogin.LoginQQ.OnNext(command);
        }
    }
}
