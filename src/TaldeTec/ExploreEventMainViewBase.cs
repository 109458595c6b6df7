/*
 * Generated base for the ExploreEventMain view. Inspector-serialized values seed the view model's
 * FreshView, RouteId and ExploreId when it is initialized. Bind then connects a UI Text, two
 * property-change hooks and a command hook, each gated by a toggle field that defaults to true.
 * The hook methods are empty virtuals, so subclasses decide what a change or an executed command
 * does. The ExecuteRefreshEvent overloads let the view fire the view model's refresh signal with
 * the view model as sender.
 */
using System;
using uFrame.Attributes;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.Kernel;
using uFrame.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.Serialization;
using uFrame.ECS;
using uFrame.IOC;
using uFrame.ECS.Views;
using Invert.uFrame.ECS;
using UnityEngine.EventSystems;
namespace TaldeTec
{
    public class ExploreEventMainViewBase : ViewBase {
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public string _FreshView;
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public int _RouteId;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _ExploreId;
        /// <summary>
        /// Text component tied to FreshViewProperty by Bind; FormerlySerializedAs keeps values
        /// saved under the older lowercase field name.
        /// </summary>
        [SerializeField]
        [UFGroup("FreshView")]
        [FormerlySerializedAs("_FreshViewinput")]
        [HideInInspector]
        protected UnityEngine.UI.Text _FreshViewInput;
        /// <summary>
        /// Forwarded as the only-when-changed flag of the FreshView property binding.
        /// </summary>
        [UFGroup("FreshView")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_FreshViewonlyWhenChanged")]
        protected bool _FreshViewOnlyWhenChanged;
        [UFGroup("ExploreId")]
        [FormerlySerializedAs("_ExploreIdonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _ExploreIdOnlyWhenChanged;
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        public override System.Type ViewModelType {
            get {
                return typeof(ExploreEventMainViewModel);
            }
        }
        public ExploreEventMainViewModel ExploreEventMain {
            get {
                // This is a hard cast, so it throws if ViewModelObject is some other type and
                // yields null when there is none.
                return ((ExploreEventMainViewModel)(this.ViewModelObject));
            }
        }
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            // Copies the serialized inspector values. RouteId is only seeded here, because Bind
            // adds no hook for it.
            var viewModel = ((ExploreEventMainViewModel)(model));
            viewModel.FreshView = this._FreshView;
            viewModel.RouteId = this._RouteId;
            viewModel.ExploreId = this._ExploreId;
        }
        public override void Bind() {
            base.Bind();
            // Both FreshView bindings share the _BindFreshView toggle, so turning it off drops the
            // Text link and the change hook together.
            if ((this._BindFreshView == true)) {
                this.BindTextToProperty(this._FreshViewInput, this.ExploreEventMain.FreshViewProperty);
            }
            if ((this._BindFreshView == true)) {
                this.BindProperty(this.ExploreEventMain.FreshViewProperty, FreshViewChanged, this._FreshViewOnlyWhenChanged);
            }
            if ((this._BindRefreshEvent == true)) {
                this.BindCommandExecuted(this.ExploreEventMain.RefreshEvent, RefreshEventExecuted);
            }
            if ((this._BindExploreId == true)) {
                this.BindProperty(this.ExploreEventMain.ExploreIdProperty, ExploreIdChanged, this._ExploreIdOnlyWhenChanged);
            }
        }
        public virtual void FreshViewChanged(string arg1) {
        }
        [uFrame.MVVM.Attributes.UFToggleGroup("FreshView")]
        [HideInInspector]
        public bool _BindFreshView = true;
        public virtual void RefreshEventExecuted(RefreshEventCommand command) {
        }
        [uFrame.MVVM.Attributes.UFToggleGroup("RefreshEvent")]
        [HideInInspector]
        public bool _BindRefreshEvent = true;
        public virtual void ExploreIdChanged(int arg1) {
        }
        /// <summary>
        /// Builds a fresh command on each call and sets Sender to the bound view model before
        /// pushing it through the signal.
        /// </summary>
        public virtual void ExecuteRefreshEvent() {
            this.ExploreEventMain.RefreshEvent.OnNext(new RefreshEventCommand(){
                    Sender = this.ExploreEventMain});
        }
        /// <summary>
        /// Reuses the caller's command but overwrites any Sender it already carried.
        /// </summary>
        public virtual void ExecuteRefreshEvent(RefreshEventCommand command) {
            command.Sender = this.ExploreEventMain;
            this.ExploreEventMain.RefreshEvent.OnNext(command);
        }
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFToggleGroup("ExploreId")]
        public bool _BindExploreId = true;
    }
}
