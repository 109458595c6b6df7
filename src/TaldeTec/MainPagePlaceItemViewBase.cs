/*
 * Holds inspector-set starting values for a place item, copies them into a
 * MainPagePlaceItemViewModel when the model is initialized, and in Bind subscribes the model's
 * properties to overridable handlers and to a Text component. Each bound property has a _Bind
 * toggle that decides whether Bind wires it, and an OnlyWhenChanged flag that is passed on to the
 * binding call. The change handlers here are empty, so a binding has no visible effect until a
 * subclass overrides its handler. The three label components are looked up lazily and cached.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using TaldeTec;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.Serialization;
using uFrame.Kernel;
using uFrame.MVVM.Data;
using uFrame.Injection;
namespace TaldeTec {
    public class MainPagePlaceItemViewBase : uFrame.MVVM.Views.ViewBase {


            /// <summary>
            /// Starting values for the view model, read only by InitializeViewModel; _PlaceId is
            /// copied there but has no binding in Bind.
            /// </summary>
            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public bool _Enable;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public int _PlaceId;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public bool _IsComplete;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public bool _IsARGame;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public bool _IsSignet;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _Name;
        
                
            /// <summary>
            /// Passed as the third argument of the matching BindProperty call in Bind; each flag
            /// applies to one property only.
            /// </summary>
            [SerializeField]
            [UFGroup("Enable")]
            [HideInInspector]
            [FormerlySerializedAs("_EnableonlyWhenChanged")]
            protected bool _EnableOnlyWhenChanged;

            [SerializeField]
            [UFGroup("IsComplete")]
            [HideInInspector]
            [FormerlySerializedAs("_IsCompleteonlyWhenChanged")]
            protected bool _IsCompleteOnlyWhenChanged;

            [SerializeField]
            [UFGroup("Name")]
            [HideInInspector]
            [FormerlySerializedAs("_NameonlyWhenChanged")]
            protected bool _NameOnlyWhenChanged;

            [SerializeField]
            [UFGroup("IsARGame")]
            [HideInInspector]
            [FormerlySerializedAs("_IsARGameonlyWhenChanged")]
            protected bool _IsARGameOnlyWhenChanged;

            [SerializeField]
            [UFGroup("IsSignet")]
            [HideInInspector]
            [FormerlySerializedAs("_IsSignetonlyWhenChanged")]
            protected bool _IsSignetOnlyWhenChanged;

            /// <summary>
            /// Target of the Name text binding, which Bind wires under the same _BindName toggle as
            /// NameChanged.
            /// </summary>
            [SerializeField]
            [UFGroup("Name")]
            [HideInInspector]
            [FormerlySerializedAs("_Nameinput")]
            protected Text _NameInput;

        
        
                public override string DefaultIdentifier {
                    get {
                        return base.DefaultIdentifier;
                    }
                }
                
                public override Type ViewModelType {
            		get {
            			return typeof(MainPagePlaceItemViewModel);
            		}
            	}
            	/// <summary>
            	/// Casts ViewModelObject on every read. A model of another type throws
            	/// InvalidCastException, and a null model yields null, so the Bind calls that read
            	/// a property from it then throw NullReferenceException.
            	/// </summary>
            	public MainPagePlaceItemViewModel MainPagePlaceItem {
            		get {
            			return ((MainPagePlaceItemViewModel)(this.ViewModelObject));
            		}
            	}

                [SerializeField]
                
                private TaldeTec.CompleteLabel _CompleteLabel;
                
                /// <summary>
                /// Uses the serialized reference when one is set; otherwise it caches whatever
                /// ViewBindings.EnsureComponent returns for this GameObject, so the lookup runs
                /// only while the field is null. The ?? test checks for a real null reference, not
                /// Unity's overloaded equality, so a destroyed component still held in the field is
                /// returned as is.
                /// </summary>
                public virtual TaldeTec.CompleteLabel CompleteLabel {
                    get {
                        return _CompleteLabel ?? (_CompleteLabel = ViewBindings.EnsureComponent<TaldeTec.CompleteLabel>(this.gameObject));
                    }
                }
                
                
        [SerializeField]
        
        private TaldeTec.SignetLabel _SignetLabel;
        
        public virtual TaldeTec.SignetLabel SignetLabel {
            get {
                return _SignetLabel ?? (_SignetLabel = ViewBindings.EnsureComponent<TaldeTec.SignetLabel>(this.gameObject));
            }
        }
        
        
        [SerializeField]
        
        private TaldeTec.ArGameLabel _ArGameLabel;
        
        public virtual TaldeTec.ArGameLabel ArGameLabel {
            get {
                return _ArGameLabel ?? (_ArGameLabel = ViewBindings.EnsureComponent<TaldeTec.ArGameLabel>(this.gameObject));
            }
        }

        /// <summary>
        /// Sets six properties on the incoming model after the base initialization has run, so
        /// these inspector values replace whatever the base left for the same properties. The cast
        /// expects the type that ViewModelType reports.
        /// </summary>
        protected override void InitializeViewModel (ViewModel model){
            base.InitializeViewModel(model);
            var typedElement = ((MainPagePlaceItemViewModel)(model));

                typedElement.Enable = _Enable;
                typedElement.PlaceId = _PlaceId;
                typedElement.IsComplete = _IsComplete;
                typedElement.IsARGame = _IsARGame;
                typedElement.IsSignet = _IsSignet;
                typedElement.Name = _Name;
        }
        
                /// <summary>
                /// Every _Bind toggle defaults to true; clearing one skips that binding in Bind,
                /// but the property's starting value is still copied in InitializeViewModel.
                /// </summary>
                [UFToggleGroup("Enable")]
                [HideInInspector]
                public bool _BindEnable = true;
                
                [UFToggleGroup("IsComplete")]
                [HideInInspector]
                public bool _BindIsComplete = true;
                
                [UFToggleGroup("Name")]
                [HideInInspector]
                public bool _BindName = true;
                
                [UFToggleGroup("IsARGame")]
                [HideInInspector]
                public bool _BindIsARGame = true;
                
                [UFToggleGroup("IsSignet")]
                [HideInInspector]
                public bool _BindIsSignet = true;

        /// <summary>
        /// Runs the base binding first, then wires each enabled property. The MainPagePlaceItem
        /// getter is read for every call, so the view model must already be set when Bind runs.
        /// </summary>
        public override void Bind() {
            base.Bind();
        
            if(_BindEnable) {
                this.BindProperty(MainPagePlaceItem.EnableProperty, EnableChanged, _EnableOnlyWhenChanged);
            } 

            if(_BindIsComplete) {
                this.BindProperty(MainPagePlaceItem.IsCompleteProperty, IsCompleteChanged, _IsCompleteOnlyWhenChanged);
            } 

            if(_BindName) {
                this.BindProperty(MainPagePlaceItem.NameProperty, NameChanged, _NameOnlyWhenChanged);
            } 

            if(_BindIsARGame) {
                this.BindProperty(MainPagePlaceItem.IsARGameProperty, IsARGameChanged, _IsARGameOnlyWhenChanged);
            } 

            if(_BindIsSignet) {
                this.BindProperty<System.Boolean>(MainPagePlaceItem.IsSignetProperty, IsSignetChanged, _IsSignetOnlyWhenChanged);
            } 

            // This is the second use of _BindName, so clearing it drops both the NameChanged
            // subscription and the _NameInput text binding.
            if(_BindName) {
                this.BindTextToProperty(_NameInput, MainPagePlaceItem.NameProperty);
            } 

            
        }
        
        
        /// <summary>
        /// Empty by default, so without an override the Enable binding only subscribes; the
        /// handlers below follow the same pattern.
        /// </summary>
        public virtual void EnableChanged (System.Boolean arg1){
        }
        
        public virtual void IsCompleteChanged (System.Boolean arg1){
        }
        
        public virtual void NameChanged (System.String arg1){
        }
        
        public virtual void IsARGameChanged (System.Boolean arg1){
        }
        
        public virtual void IsSignetChanged (System.Boolean arg1){
        }

    }
}
