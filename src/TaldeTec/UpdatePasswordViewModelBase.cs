/*
 * A view model for changing a password that holds NewPassword and OldPassword as P<string>
 * properties plus an UpdatePassword command signal. Bind creates all three objects. The string
 * accessors, Read and Write dereference them, so these throw NullReferenceException before Bind.
 * Read and Write use the keys "NewPassword" and "OldPassword". FillCommands and FillProperties
 * list the signal and both properties.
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
    
    
    public class UpdatePasswordViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Created in Bind and null until then. Bind assigns this field directly, which bypasses
        /// the virtual NewPasswordProperty setter.
        /// </summary>
        private P<string> _NewPasswordProperty;
        
        private P<string> _OldPasswordProperty;
        
        private Signal<UpdatePasswordCommand> _UpdatePassword;
        
        public UpdatePasswordViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Virtual with a setter, so the P&lt;string&gt; can be replaced. NewPassword then reads
        /// and writes the replacement.
        /// </summary>
        public virtual P<string> NewPasswordProperty
        {
            get
            {
                return this._NewPasswordProperty;
            }
            set
            {
                this._NewPasswordProperty = value;
            }
        }
        
        public virtual P<string> OldPasswordProperty
        {
            get
            {
                return this._OldPasswordProperty;
            }
            set
            {
                this._OldPasswordProperty = value;
            }
        }
        
        /// <summary>
        /// A shortcut to NewPasswordProperty.Value. Reading or writing it before Bind dereferences
        /// null and throws.
        /// </summary>
        public virtual string NewPassword
        {
            get
            {
                return this.NewPasswordProperty.Value;
            }
            set
            {
                this.NewPasswordProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A shortcut to OldPasswordProperty.Value, with the same rule that Bind must run first.
        /// </summary>
        public virtual string OldPassword
        {
            get
            {
                return this.OldPasswordProperty.Value;
            }
            set
            {
                this.OldPasswordProperty.Value = value;
            }
        }
        
        public virtual Signal<UpdatePasswordCommand> UpdatePassword
        {
            get
            {
                return this._UpdatePassword;
            }
            set
            {
                this._UpdatePassword = value;
            }
        }
        
        /// <summary>
        /// The signal goes through its virtual setter, while the two properties are assigned
        /// straight to their fields. Each P&lt;string&gt; is given a name equal to its
        /// serialization key, for example "NewPassword".
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.UpdatePassword = new Signal<UpdatePasswordCommand>(this);
            this._NewPasswordProperty = new P<string>(((ViewModel)(this)), "NewPassword");
            this._OldPasswordProperty = new P<string>(((ViewModel)(this)), "OldPassword");
        }
        
        /// <summary>
        /// The command goes out without a Sender, which the signal sets to this view model.
        /// </summary>
        public virtual void ExecuteUpdatePassword()
        {
            this.UpdatePassword.OnNext(new UpdatePasswordCommand());
        }
        
        /// <summary>
        /// Reads the same keys that Write uses. The values go through the setters, so Bind must
        /// already have created the properties.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.NewPassword = stream.DeserializeString("NewPassword");
            this.OldPassword = stream.DeserializeString("OldPassword");
        }
        
        /// <summary>
        /// The key names must stay equal to those in Read; otherwise a saved NewPassword or
        /// OldPassword is not found when it is loaded.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("NewPassword", this.NewPassword);
            stream.SerializeString("OldPassword", this.OldPassword);
        }
        
        /// <summary>
        /// Registers the signal under the name "UpdatePassword". ParameterType void records that it
        /// takes no argument.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("UpdatePassword", this.UpdatePassword) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Adds the property fields as they are at call time, new password first, so a call made
        /// before Bind lists null entries.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._NewPasswordProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._OldPasswordProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// The concrete type returned by UpdatePasswordViewBase.ViewModelType. It only forwards the
    /// aggregator to the base class.
    /// </summary>
    public class UpdatePasswordViewModel : UpdatePasswordViewModelBase
    {
        
        public UpdatePasswordViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
