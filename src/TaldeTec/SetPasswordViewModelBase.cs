/*
 * A view model for the set-password form that holds two string properties, Password1 and
 * Password2, plus a SetPassword command signal. Bind creates the signal and both P<string>
 * objects. The plain Password1/Password2 accessors, Read and Write all go through those objects,
 * so they throw NullReferenceException while the objects are null. Read and Write store the
 * strings under the keys "Password1" and "Password2". FillCommands and FillProperties list the
 * signal and both properties.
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
    
    
    public class SetPasswordViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Created in Bind and null until then. Bind assigns these fields directly rather than
        /// through the virtual property setters.
        /// </summary>
        private P<string> _Password1Property;
        
        private P<string> _Password2Property;
        
        private Signal<SetPasswordCommand> _SetPassword;
        
        public SetPasswordViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Virtual with a setter, so the P&lt;string&gt; can be replaced. Password1 then reads and
        /// writes the replacement object.
        /// </summary>
        public virtual P<string> Password1Property
        {
            get
            {
                return this._Password1Property;
            }
            set
            {
                this._Password1Property = value;
            }
        }
        
        public virtual P<string> Password2Property
        {
            get
            {
                return this._Password2Property;
            }
            set
            {
                this._Password2Property = value;
            }
        }
        
        /// <summary>
        /// A shortcut to Password1Property.Value. Reading or writing it before Bind dereferences a
        /// null property and throws.
        /// </summary>
        public virtual string Password1
        {
            get
            {
                return this.Password1Property.Value;
            }
            set
            {
                this.Password1Property.Value = value;
            }
        }
        
        public virtual string Password2
        {
            get
            {
                return this.Password2Property.Value;
            }
            set
            {
                this.Password2Property.Value = value;
            }
        }
        
        /// <summary>
        /// Null until Bind. Bind assigns it through this virtual setter, unlike the two property
        /// fields.
        /// </summary>
        public virtual Signal<SetPasswordCommand> SetPassword
        {
            get
            {
                return this._SetPassword;
            }
            set
            {
                this._SetPassword = value;
            }
        }
        
        /// <summary>
        /// The signal is owned by this view model. Each P&lt;string&gt; is given this view model
        /// and a name that equals its Read/Write key, for example "Password1".
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.SetPassword = new Signal<SetPasswordCommand>(this);
            this._Password1Property = new P<string>(((ViewModel)(this)), "Password1");
            this._Password2Property = new P<string>(((ViewModel)(this)), "Password2");
        }
        
        /// <summary>
        /// Publishes a new command without setting Sender, unlike
        /// SetPasswordViewBase.ExecuteSetPassword.
        /// </summary>
        public virtual void ExecuteSetPassword()
        {
            this.SetPassword.OnNext(new SetPasswordCommand());
        }
        
        /// <summary>
        /// Reads both strings back under the same keys that Write uses. They go through the
        /// setters, so Bind must already have run.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.Password1 = stream.DeserializeString("Password1");
            this.Password2 = stream.DeserializeString("Password2");
        }
        
        /// <summary>
        /// The keys here must stay equal to those in Read; otherwise a saved Password1 or Password2
        /// is not found when it is loaded.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Password1", this.Password1);
            stream.SerializeString("Password2", this.Password2);
        }
        
        /// <summary>
        /// Registers the signal under the name "SetPassword". ParameterType void records that the
        /// command takes no argument.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("SetPassword", this.SetPassword) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Adds the property fields as they are at call time, so a call made before Bind would list
        /// null entries.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._Password1Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._Password2Property, false, false, false, false));
        }
    }
    
    /// <summary>
    /// The concrete type returned by SetPasswordViewBase.ViewModelType. It only forwards the
    /// aggregator to the base class.
    /// </summary>
    public class SetPasswordViewModel : SetPasswordViewModelBase
    {
        
        public SetPasswordViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
