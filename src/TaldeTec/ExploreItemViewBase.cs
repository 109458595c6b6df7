/*
 * A view that mirrors an ExploreItemViewModel into Unity UI. InitializeViewModel copies four
 * inspector-serialized values into the model. Bind then attaches Name and EventType to UI Text
 * components, each guarded by its own toggle.
 */
using System;
using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
namespace TaldeTec
{
    /// <summary>
    /// Generated base view. Unlike the comment row, it declares no change hooks, so subclasses must
    /// add their own bindings.
    /// </summary>
    public class ExploreItemViewBase : ViewBase
    {
        
        /// <summary>
        /// _ExploreId and _IsComplete seed the model but are never bound to UI here.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _ExploreId;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _EventType;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _Name;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _IsComplete;
        /// <summary>
        /// If this is off, _NameInput is not updated from the model.
        /// </summary>
        [UFToggleGroup("Name")]
        [HideInInspector]
        public bool _BindName = true;
        [SerializeField]
        [UFGroup("Name")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Nameinput")]
        [HideInInspector]
        protected UnityEngine.UI.Text _NameInput;
        [UFToggleGroup("EventType")]
        [HideInInspector]
        public bool _BindEventType = true;
        [HideInInspector]
        [UFGroup("EventType")]
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_EventTypeinput")]
        protected UnityEngine.UI.Text _EventTypeInput;
        
        /// <summary>
        /// Returns the base identifier unchanged. It is kept overridable for subclasses.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(ExploreItemViewModel);
            }
        }
        
        /// <summary>
        /// This cast throws if a different view model type is bound.
        /// </summary>
        public ExploreItemViewModel ExploreItem {
            get {
                return ((ExploreItemViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// The base initialization runs first, then the serialized values overwrite the model's
        /// properties in declaration order.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            ExploreItemViewModel viewModel = ((ExploreItemViewModel)(model));
            viewModel.ExploreId = this._ExploreId;
            viewModel.EventType = this._EventType;
            viewModel.Name = this._Name;
            viewModel.IsComplete = this._IsComplete;
        }
        
        /// <summary>
        /// Both bindings read the property objects through ExploreItem, so a model must already be
        /// bound and initialized.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindName) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._NameInput, this.ExploreItem.NameProperty);
            }
            if (this._BindEventType) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._EventTypeInput, this.ExploreItem.EventTypeProperty);
            }
        }
    }
}
