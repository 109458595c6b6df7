/*
 * A view model for third-party login that has no data properties, only three command signals:
 * LoginWX, LoginWEIBO and LoginQQ. Bind creates all three signals, and until then the getters
 * return null and the Execute methods throw. Read, Write and FillProperties add nothing beyond the
 * base class. FillCommands lists the three signals for the framework.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Services;
    using uFrame.MVVM;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using UnityEngine;
    
    
    public class ThirdLoginViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Created in Bind through the virtual setters, so a subclass override of a setter sees
        /// each new signal.
        /// </summary>
        private Signal<LoginWXCommand> _LoginWX;
        
        private Signal<LoginWEIBOCommand> _LoginWEIBO;
        
        private Signal<LoginQQCommand> _LoginQQ;
        
        public ThirdLoginViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Virtual with a setter, so a signal can be replaced after Bind. Views that are already
        /// bound may still hold the earlier object.
        /// </summary>
        public virtual Signal<LoginWXCommand> LoginWX
        {
            get
            {
                return this._LoginWX;
            }
            set
            {
                this._LoginWX = value;
            }
        }
        
        public virtual Signal<LoginWEIBOCommand> LoginWEIBO
        {
            get
            {
                return this._LoginWEIBO;
            }
            set
            {
                this._LoginWEIBO = value;
            }
        }
        
        public virtual Signal<LoginQQCommand> LoginQQ
        {
            get
            {
                return this._LoginQQ;
            }
            set
            {
                this._LoginQQ = value;
            }
        }
        
        /// <summary>
        /// Each signal is owned by this view model. A later call to Bind replaces all three with
        /// new objects.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.LoginWX = new Signal<LoginWXCommand>(this);
            this.LoginWEIBO = new Signal<LoginWEIBOCommand>(this);
            this.LoginQQ = new Signal<LoginQQCommand>(this);
        }
        
        /// <summary>
        /// Publishes a new LoginWXCommand without setting Sender, unlike
        /// ThirdLoginViewBase.ExecuteLoginWX. The WEIBO and QQ methods below follow the same
        /// pattern.
        /// </summary>
        public virtual void ExecuteLoginWX()
        {
            this.LoginWX.OnNext(new LoginWXCommand());
        }
        
        public virtual void ExecuteLoginWEIBO()
        {
            this.LoginWEIBO.OnNext(new LoginWEIBOCommand());
        }
        
        public virtual void ExecuteLoginQQ()
        {
            this.LoginQQ.OnNext(new LoginQQCommand());
        }
        
        /// <summary>
        /// There are no properties, so nothing beyond the base state is read or written.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
        }
        
        /// <summary>
        /// Registers the three signals under the names "LoginWX", "LoginWEIBO" and "LoginQQ".
        /// ParameterType void records that none of them takes an argument. It adds the fields as
        /// they are at call time, so before Bind the entries hold null.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("LoginWX", this.LoginWX) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("LoginWEIBO", this.LoginWEIBO) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("LoginQQ", this.LoginQQ) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Adds no entries, because this view model has no P properties.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
    }
    
    /// <summary>
    /// The concrete type returned by ThirdLoginViewBase.ViewModelType. It only forwards the
    /// aggregator.
    /// </summary>
    public class ThirdLoginViewModel : ThirdLoginViewModelBase
    {
        
        public ThirdLoginViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
