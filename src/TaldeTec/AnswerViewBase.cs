/*
 * Connects an AnswerItemViewModel's Content property to a Unity UI Text element.
 * InitializeViewModel copies the inspector value _Content into the model. Bind, when _BindContent
 * is true, subscribes ContentChanged to the property and ties the Text to it. Subclasses override
 * ContentChanged to react to new values.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UnityEngine.UI;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using UniRx;

namespace TaldeTec {
    public class AnswerViewBase : uFrame.MVVM.Views.ViewBase {
        
        /// <summary>
        /// The inspector-set starting value, written into the model's Content during
        /// InitializeViewModel.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector()]
        public string _Content;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("Content")]
        [UnityEngine.HideInInspector()]
        public bool _BindContent = true;
        
        /// <summary>
        /// FormerlySerializedAs keeps values that scenes saved under the earlier field name.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Contentinput")]
        [UnityEngine.SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("Content")]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.UI.Text _ContentInput;
        
        /// <summary>
        /// Passed as the third argument of BindProperty when ContentChanged is subscribed.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ContentonlyWhenChanged")]
        [UnityEngine.SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("Content")]
        [UnityEngine.HideInInspector()]
        protected bool _ContentOnlyWhenChanged;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(AnswerItemViewModel);
            }
        }
        
        public AnswerItemViewModel AnswerItem {
            get {
                // The cast throws InvalidCastException if ViewModelObject holds another type, and
                // yields null when it is null.
                return ((AnswerItemViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
            ((AnswerItemViewModel)(model)).Content = this._Content;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindContent) {
                this.BindProperty(AnswerItem.ContentProperty, ContentChanged, this._ContentOnlyWhenChanged);
            }
            // Both bindings check the same flag, so clearing _BindContent turns off the callback
            // and the Text binding together.
            if (this._BindContent) {
                this.BindTextToProperty(this._ContentInput, this.AnswerItem.ContentProperty);
            }
        }
        
        /// <summary>
        /// Empty hook that subclasses override to act on each new Content value.
        /// </summary>
        public virtual void ContentChanged(string arg1) {
        }
    }
}
