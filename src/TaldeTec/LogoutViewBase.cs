/*
 * A Unity view for logout that has no input fields. It binds one GameObject, _LogoutTarget, to the
 * LogoutViewModel's Logout command signal. The ExecuteLogout overloads publish a LogoutCommand
 * with the view model as Sender. InitializeViewModel copies no values into the model.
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
    
    
    public class LogoutViewBase : ViewBase
    {
        
        /// <summary>
        /// FormerlySerializedAs keeps a target saved under the older "_Logouttarget" name assigned
        /// after the rename.
        /// </summary>
        [FormerlySerializedAs("_Logouttarget")]
        [SerializeField()]
        [UFGroup("Logout")]
        [HideInInspector()]
        protected GameObject _LogoutTarget;
        
        /// <summary>
        /// When this is false, Bind leaves _LogoutTarget unbound from the Logout command.
        /// </summary>
        [UFToggleGroup("Logout")]
        [HideInInspector()]
        public bool _BindLogout = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// This must match the cast in the Logout getter below; a model of another type makes that
        /// getter throw.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(LogoutViewModel);
            }
        }
        
        public LogoutViewModel Logout
        {
            get
            {
                return ((LogoutViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        /// <summary>
        /// With the flag on, BindGameObjectToCommand wires _LogoutTarget to the Logout signal.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindLogout)
            {
                this.BindGameObjectToCommand(this._LogoutTarget, this.Logout.Logout);
            }
        }
        
        /// <summary>
        /// Builds a new LogoutCommand with Sender preset to the view model, then publishes it on
        /// Logout.
        /// </summary>
        public virtual void ExecuteLogout()
        {
            this.Logout.Logout.OnNext(new LogoutCommand() {
                        Sender = this.Logout});
        }
        
        /// <summary>
        /// Commands built by the caller get their Sender replaced with this view model before they
        /// go out on Logout.
        /// </summary>
        public virtual void ExecuteLogout(LogoutCommand command)
        {
            command.Sender = this.Logout;
            this.Logout.Logout.OnNext(command);
        }
    }
}
