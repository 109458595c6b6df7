/*
 * A base view for NewMessageViewModel: inspector-set fields seed the view model when it is
 * initialized, and Bind then subscribes isNewMessageChanged to the isNewMessage property so
 * subclasses can override that empty callback to react. Command helpers push HaveNewMessage
 * commands into the view model's signal, with the view model as Sender.
 */
using System;
using DG.Tweening;
using DG.Tweening.Core;
using Newtonsoft.Json.Converters;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using TaldeTec;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
namespace TaldeTec
{
    public class NewMessageViewBase : uFrame.MVVM.Views.ViewBase
    {
        /// <summary>
        /// Optional inspector reference; if left empty, the NewMessageHint accessor fills it on
        /// first use.
        /// </summary>
        [SerializeField]
        private NewMessageHint _NewMessageHint;
        
        [UnityEngine.SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector]
        public bool _isNewMessage;

        /// <summary>
        /// Passed to BindProperty as its only-when-changed flag; FormerlySerializedAs keeps values
        /// saved under the older field name.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("isNewMessage")]
        [FormerlySerializedAs("_isNewMessageonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected  bool _isNewMessageOnlyWhenChanged;
        /// <summary>
        /// Clearing this in the inspector makes Bind skip the isNewMessage binding, so
        /// isNewMessageChanged is never called.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("isNewMessage")]
        [HideInInspector]
        public bool _BindisNewMessage= true;


        
        
        public override string DefaultIdentifier
        {
            get
            {

                return base.DefaultIdentifier;
            }
        }




        public override System.Type ViewModelType
        {
            get { return typeof(NewMessageViewModel); }
        }

        public NewMessageViewModel NewMessage
        {
            get { return (NewMessageViewModel)base.ViewModelObject; }
        }
        
        public virtual NewMessageHint NewMessageHint
        {
            // Returns the cached or inspector-assigned hint; otherwise EnsureComponent on this
            // GameObject supplies one, and the result is cached for later calls.
            get { return _NewMessageHint ?? (_NewMessageHint = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<NewMessageHint>(this.gameObject)); }
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            var viewModel = (NewMessageViewModel)model;
            // Copies the inspector value into the model, so a view placed in a scene starts the
            // model with that flag.
            viewModel.isNewMessage = _isNewMessage;
        }

        public override void Bind()
        {
            // Call the base bind method to bind any sub-views
            base.Bind();
            // Control bindings
            if (this._BindisNewMessage)
            {
                this.BindProperty(NewMessage.isNewMessageProperty, this.isNewMessageChanged, this._isNewMessageOnlyWhenChanged);
            }
        }

        /// <summary>
        /// Called when 'isNewMessage' changes.
        /// </summary> 
        public virtual  void isNewMessageChanged(bool arg1)
        { 
        }

        public virtual void ExecuteHaveNewMessage()
        {
            this.NewMessage.HaveNewMessage.OnNext(new HaveNewMessageCommand(){Sender=this.NewMessage});
        }

        /// <param name="command">The data associated with HaveNewMessage</param>
        public virtual void ExecuteHaveNewMessage(HaveNewMessageCommand command)
        {
            // Overwrites any Sender the caller set, so handlers always see this view's model.
            command.Sender = this.NewMessage;
            this.NewMessage.HaveNewMessage.OnNext(command);
        }
    }
}
