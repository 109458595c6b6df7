/*
 * A list-row view for a comment that mirrors a CommentItemViewModel into Unity UI.
 * Inspector-serialized fields seed the view model in InitializeViewModel. Bind then wires the view
 * model's properties to UI Text components and to the overridable change hooks at the end of the
 * class. Each property is wired only if its _BindX toggle is on. InitializeViewModel must run
 * before Bind, because Bind reads the property objects through CommentItem.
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
    /// Generated base view. Put custom behaviour in a subclass that overrides the empty hooks
    /// rather than editing this class.
    /// </summary>
    public class CommentItemViewBase : ViewBase
    {
        
        /// <summary>
        /// Cache for the CommentUserIcon component. It starts empty unless assigned in the
        /// inspector and is filled on first access to the CommentUserIcon property.
        /// </summary>
        [SerializeField]
        private CommentUserIcon _CommentUserIcon;
        
        /// <summary>
        /// These "View Model Properties" fields hold the starting values that InitializeViewModel
        /// copies into the view model; after that the view model holds the live values.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _Enable;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public string _DataTime;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public UnityEngine.Texture2D _UserIcon;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _Content;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _UserName;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _UserId;
        /// <summary>
        /// When false, Bind skips the EnableChanged subscription entirely. The same pattern holds
        /// for every _BindX flag below.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("Enable")]
        public bool _BindEnable = true;
        /// <summary>
        /// Passed as the last argument to BindProperty, so the framework decides whether
        /// EnableChanged also fires for the initial value or only on later changes.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("Enable")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_EnableonlyWhenChanged")]
        protected bool _EnableOnlyWhenChanged;
        [HideInInspector]
        [UFToggleGroup("Content")]
        public bool _BindContent = true;
        [UFGroup("Content")]
        [SerializeField]
        [HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ContentonlyWhenChanged")]
        protected bool _ContentOnlyWhenChanged;
        /// <summary>
        /// UI Text that displays Content. Bind passes it to BindTextToProperty only when
        /// _BindContent is true.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Contentinput")]
        [UFGroup("Content")]
        [SerializeField]
        [HideInInspector]
        protected UnityEngine.UI.Text _ContentInput;
        [HideInInspector]
        [UFToggleGroup("UserIcon")]
        public bool _BindUserIcon = true;
        [UFGroup("UserIcon")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_UserIcononlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _UserIconOnlyWhenChanged;
        [HideInInspector]
        [UFToggleGroup("UserName")]
        public bool _BindUserName = true;
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_UserNameinput")]
        [UFGroup("UserName")]
        [SerializeField]
        [HideInInspector]
        protected UnityEngine.UI.Text _UserNameInput;
        [HideInInspector]
        [UFToggleGroup("DataTime")]
        public bool _BindDataTime = true;
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_DataTimeinput")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("DataTime")]
        protected UnityEngine.UI.Text _DataTimeInput;
        
        /// <summary>
        /// Adds nothing to the base identifier. It is overridable so a subclass can give this view
        /// a fixed identifier.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Tells the framework to create or accept a CommentItemViewModel for this view.
        /// </summary>
        public override Type ViewModelType {
            get {
                return typeof(CommentItemViewModel);
            }
        }
        
        /// <summary>
        /// Typed access to the bound model. The cast throws if a view model of another type was
        /// bound, and it yields null when none is bound yet.
        /// </summary>
        public CommentItemViewModel CommentItem {
            get {
                return ((CommentItemViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// The first access looks for the component through EnsureComponent on this GameObject and
        /// stores it, so later calls reuse the cached reference.
        /// </summary>
        public virtual CommentUserIcon CommentUserIcon {
            get {
                return _CommentUserIcon ?? (_CommentUserIcon = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<CommentUserIcon>(gameObject));
            }
        }
        
        /// <summary>
        /// The base call runs first, then each serialized field overwrites the matching view model
        /// property. For example, _UserName "Ana" in the inspector makes CommentItem.UserName "Ana"
        /// before any binding happens. _UserId and _Enable are copied here, but nothing in Bind
        /// shows them as text.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            CommentItemViewModel viewModel = ((CommentItemViewModel)(model));
            viewModel.Enable = this._Enable;
            viewModel.DataTime = this._DataTime;
            viewModel.UserIcon = this._UserIcon;
            viewModel.Content = this._Content;
            viewModel.UserName = this._UserName;
            viewModel.UserId = this._UserId;
        }
        
        /// <summary>
        /// Content is wired twice under the same flag: once to the ContentChanged hook and once to
        /// _ContentInput. UserName and DataTime only get text bindings, and Enable and UserIcon
        /// only get hooks.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindEnable) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<bool>(this, this.CommentItem.EnableProperty, new System.Action<bool>(this.EnableChanged), this._EnableOnlyWhenChanged);
            }
            if (this._BindContent) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<string>(this, this.CommentItem.ContentProperty, new System.Action<string>(this.ContentChanged), this._ContentOnlyWhenChanged);
            }
            if (this._BindContent) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._ContentInput, this.CommentItem.ContentProperty);
            }
            if (this._BindUserIcon) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<UnityEngine.Texture2D>(this, this.CommentItem.UserIconProperty, new System.Action<UnityEngine.Texture2D>(this.UserIconChanged), this._UserIconOnlyWhenChanged);
            }
            if (this._BindUserName) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._UserNameInput, this.CommentItem.UserNameProperty);
            }
            if (this._BindDataTime) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._DataTimeInput, this.CommentItem.DataTimeProperty);
            }
        }
        
        /// <summary>
        /// Empty hook called by the Enable binding. Override it to react, for example to show or
        /// hide parts of the row.
        /// </summary>
        public virtual void EnableChanged(bool arg1) {
        }
        
        public virtual void ContentChanged(string arg1) {
        }
        
        /// <summary>
        /// Empty hook that receives the new Texture2D. A subclass would typically pass it to the
        /// CommentUserIcon component.
        /// </summary>
        public virtual void UserIconChanged(UnityEngine.Texture2D arg1) {
        }
    }
}
