/*
 * A view that presents an ExploreListViewModel. Five inspector-serialized values seed the model in
 * InitializeViewModel. Bind then sends PlayTime, RouteName and Process to UI Text components, and
 * sends the float Complete to the overridable CompleteChanged hook. Each binding is optional
 * through its _BindX toggle. RouteId is initialized but never bound.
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
    /// Generated base view. Subclasses customize it by overriding CompleteChanged or the
    /// framework's view methods.
    /// </summary>
    public class ExploreListViewBase : ViewBase
    {
        
        /// <summary>
        /// Complete is a float rather than text, so it cannot go through BindTextToProperty. That
        /// is why it is bound via the CompleteChanged callback instead.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public float _Complete;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public int _RouteId;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _RouteName;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _Process;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _PlayTime;
        /// <summary>
        /// Each _BindX flag defaults to true. Unticking one in the inspector leaves that UI element
        /// untouched by the model.
        /// </summary>
        [UFToggleGroup("PlayTime")]
        [HideInInspector]
        public bool _BindPlayTime = true;
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PlayTimeinput")]
        [UFGroup("PlayTime")]
        [SerializeField]
        [HideInInspector]
        protected UnityEngine.UI.Text _PlayTimeInput;
        [UFToggleGroup("RouteName")]
        [HideInInspector]
        public bool _BindRouteName = true;
        [UFGroup("RouteName")]
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RouteNameinput")]
        [HideInInspector]
        protected UnityEngine.UI.Text _RouteNameInput;
        [UFToggleGroup("Process")]
        [HideInInspector]
        public bool _BindProcess = true;
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Processinput")]
        [UFGroup("Process")]
        [SerializeField]
        [HideInInspector]
        protected UnityEngine.UI.Text _ProcessInput;
        [UFToggleGroup("Complete")]
        [HideInInspector]
        public bool _BindComplete = true;
        /// <summary>
        /// Forwarded to BindProperty as its last argument. It controls whether CompleteChanged is
        /// limited to real changes or also receives the current value when binding.
        /// </summary>
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CompleteonlyWhenChanged")]
        [UFGroup("Complete")]
        [HideInInspector]
        protected bool _CompleteOnlyWhenChanged;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(ExploreListViewModel);
            }
        }
        
        /// <summary>
        /// Typed view of ViewModelObject. It is null before a model is bound and throws if the
        /// model is of another type.
        /// </summary>
        public ExploreListViewModel ExploreList {
            get {
                return ((ExploreListViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// For example, _Complete 0.5 and _RouteName "Old Town" become the model's Complete and
        /// RouteName before Bind subscribes anything.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            ExploreListViewModel viewModel = ((ExploreListViewModel)(model));
            viewModel.Complete = this._Complete;
            viewModel.RouteId = this._RouteId;
            viewModel.RouteName = this._RouteName;
            viewModel.Process = this._Process;
            viewModel.PlayTime = this._PlayTime;
        }
        
        /// <summary>
        /// The three text bindings come first and the Complete callback comes last. Each binding
        /// reads its property object from ExploreList, so the model's properties must already
        /// exist.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindPlayTime) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._PlayTimeInput, this.ExploreList.PlayTimeProperty);
            }
            if (this._BindRouteName) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._RouteNameInput, this.ExploreList.RouteNameProperty);
            }
            if (this._BindProcess) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._ProcessInput, this.ExploreList.ProcessProperty);
            }
            if (this._BindComplete) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<float>(this, this.ExploreList.CompleteProperty, new System.Action<float>(this.CompleteChanged), this._CompleteOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty by default. A subclass can override it to turn the float into a visual, such as a
        /// progress bar fill.
        /// </summary>
        public virtual void CompleteChanged(float arg1) {
        }
    }
}
