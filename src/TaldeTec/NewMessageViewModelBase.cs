using UnityEngine;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic; 

namespace TaldeTec
{
    /// <summary>
    /// ViewModel data class.  This contains all the properties and behaviors for the view model.
    /// </summary>
    public class NewMessageViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {

        // Backing field for the isNewMessageProperty property
        private uFrame.MVVM.ViewModels.P<bool> _isNewMessageProperty; 
        
        // Backing field for the HaveNewMessage Command.
        private uFrame.MVVM.ViewModels.Signal<TaldeTec.HaveNewMessageCommand> _HaveNewMessage;
        /// <summary>
        /// The property and the command stay null until Bind runs. Reading or writing isNewMessage
        /// before then throws a NullReferenceException.
        /// </summary>
        public NewMessageViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> isNewMessageProperty
        {
            get
            {
                return _isNewMessageProperty;
            }
            set
            {
                _isNewMessageProperty = value;
            }
        }
        
        /// <summary>
        /// Wraps isNewMessageProperty.Value, so setting it goes through the observable property
        /// rather than a plain field.
        /// </summary>
        public virtual bool isNewMessage
        {
            get
            {
                return this.isNewMessageProperty.Value;
            }
            set
            {
                this.isNewMessageProperty.Value = value;
            }
        }

        /// <summary>
        /// Bind assigns a new signal here. Any subscription made to an earlier instance stays on
        /// that earlier instance.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.Signal<TaldeTec.HaveNewMessageCommand> HaveNewMessage
        {
            get
            {
                return _HaveNewMessage;
            }
            set
            {
                _HaveNewMessage = value;
            }
        }

        /// <summary>
        /// Binds the ViewModel.
        /// </summary>
        public override void Bind()
        {
            // Ensure the base view model is also bound
            base.Bind();
            // Bind each command in the view model.
            this.HaveNewMessage = new uFrame.MVVM.ViewModels.Signal<HaveNewMessageCommand>(this);
            
            // Initialize the properties.
            _isNewMessageProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "isNewMessage");
        }
        
        /// <summary>
        /// Unlike the view-side Execute methods, this one sends the command without setting Sender.
        /// </summary>
        public virtual void ExecuteHaveNewMessage()
        {
            this.HaveNewMessage.OnNext(new HaveNewMessageCommand());
        }
        
        /// <summary>
        /// Reads the specified serialized model data into the view model object.
        /// </summary>
        /// <param name="stream">The stream used to read the data.</param>
        public override void Read(ISerializerStream stream)
        {
            // The base data is read first. The "isNewMessage" key must match the one used in
            // Write, or the value will not round-trip.
            base.Read(stream);
            this.isNewMessage = stream.DeserializeBool("isNewMessage");
        }
        
        /// <summary>
        /// Writes this view model to the serialized model data.
        /// </summary>
        /// <param name="stream">The stream used to write the data.</param>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Uses the same key that Read expects.
            stream.SerializeBool("isNewMessage",this.isNewMessage);
        }
        
        /// <summary>
        /// Retrieves a list of all the commands associated with this view model.
        /// </summary>
        /// <param name="list">The list the commands will be added to.</param>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType void marks HaveNewMessage as a command that carries no argument.
            list.Add(new ViewModelCommandInfo("HaveNewMessage", this.HaveNewMessage) { ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Retrieves a list of the properties for this view model.
        /// </summary>
        /// <param name="list">The list the properties will be added to.</param>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._isNewMessageProperty, false, false, false, false));
        }
    }
}
