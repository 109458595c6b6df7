/*
 * Seeds a SceneSpotElementViewModel from seven inspector-set fields in InitializeViewModel. Bind
 * connects six string properties one-to-one to Text components and connects the Icon texture to
 * the overridable IconChanged handler. Each binding is gated by its own _Bind toggle, and all of
 * them default to true. The SceneIcon component is looked up lazily and cached, and IconChanged is
 * empty here, so an icon change has no visible effect unless a subclass overrides it.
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
    public class SceneSpotViewBase : uFrame.MVVM.Views.ViewBase {


            /// <summary>
            /// Starting values copied once in InitializeViewModel; each one pairs with the
            /// view-model property that has the same name without the underscore.
            /// </summary>
            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _Label02;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _Lable01;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public Texture2D _Icon;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _SceneIntro;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _SceneName;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _Address;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _OpenTime;
        
                
            /// <summary>
            /// Text targets for the string bindings in Bind; each receives the property named in
            /// its UFGroup.
            /// </summary>
            [SerializeField]
            [UFGroup("Lable01")]
            [HideInInspector]
            [FormerlySerializedAs("_Lable01input")]
            protected Text _Lable01Input;

            [SerializeField]
            [UFGroup("SceneName")]
            [HideInInspector]
            [FormerlySerializedAs("_SceneNameinput")]
            protected Text _SceneNameInput;

            [SerializeField]
            [UFGroup("Label02")]
            [HideInInspector]
            [FormerlySerializedAs("_Label02input")]
            protected Text _Label02Input;

            [SerializeField]
            [UFGroup("SceneIntro")]
            [HideInInspector]
            [FormerlySerializedAs("_SceneIntroinput")]
            protected Text _SceneIntroInput;

            /// <summary>
            /// Passed to BindProperty for the Icon binding; Icon is the only property here that is
            /// bound to a handler rather than to a Text component.
            /// </summary>
            [SerializeField]
            [UFGroup("Icon")]
            [HideInInspector]
            [FormerlySerializedAs("_IcononlyWhenChanged")]
            protected bool _IconOnlyWhenChanged;

            [SerializeField]
            [UFGroup("OpenTime")]
            [HideInInspector]
            [FormerlySerializedAs("_OpenTimeinput")]
            protected Text _OpenTimeInput;

            [SerializeField]
            [UFGroup("Address")]
            [HideInInspector]
            [FormerlySerializedAs("_Addressinput")]
            protected Text _AddressInput;

        
        
                public override string DefaultIdentifier {
                    get {
                        return base.DefaultIdentifier;
                    }
                }
                
                public override Type ViewModelType {
            		get {
            			return typeof(SceneSpotElementViewModel);
            		}
            	}
            	/// <summary>
            	/// Casts on each read, so a null model or a model of another type makes Bind fail
            	/// as soon as it reads a property.
            	/// </summary>
            	public SceneSpotElementViewModel SceneSpotElement {
            		get {
            			return ((SceneSpotElementViewModel)(this.ViewModelObject));
            		}
            	}

                [SerializeField]
                
                private TaldeTec.SceneIcon _SceneIcon;
                
                /// <summary>
                /// Uses the serialized reference when one is set; otherwise it caches what
                /// ViewBindings.EnsureComponent returns for this GameObject, so the lookup runs
                /// only while the field is null.
                /// </summary>
                public virtual TaldeTec.SceneIcon SceneIcon {
                    get {
                        return _SceneIcon ?? (_SceneIcon = ViewBindings.EnsureComponent<TaldeTec.SceneIcon>(this.gameObject));
                    }
                }

                /// <summary>
                /// Copies all seven fields after the base initialization, with Icon copied as a
                /// Texture2D reference; the cast expects the type that ViewModelType reports.
                /// </summary>
                protected override void InitializeViewModel (ViewModel model){
            base.InitializeViewModel(model);
            var typedElement = ((SceneSpotElementViewModel)(model));

                typedElement.Label02 = _Label02;
                typedElement.Lable01 = _Lable01;
                typedElement.Icon = _Icon;
                typedElement.SceneIntro = _SceneIntro;
                typedElement.SceneName = _SceneName;
                typedElement.Address = _Address;
                typedElement.OpenTime = _OpenTime;
        }
        
                /// <summary>
                /// Clearing a toggle skips that property's binding in Bind but not its starting
                /// value in InitializeViewModel.
                /// </summary>
                [UFToggleGroup("Lable01")]
                [HideInInspector]
                public bool _BindLable01 = true;
                
                [UFToggleGroup("SceneName")]
                [HideInInspector]
                public bool _BindSceneName = true;
                
                [UFToggleGroup("Label02")]
                [HideInInspector]
                public bool _BindLabel02 = true;
                
                [UFToggleGroup("SceneIntro")]
                [HideInInspector]
                public bool _BindSceneIntro = true;
                
                [UFToggleGroup("Icon")]
                [HideInInspector]
                public bool _BindIcon = true;
                
                [UFToggleGroup("OpenTime")]
                [HideInInspector]
                public bool _BindOpenTime = true;
                
                [UFToggleGroup("Address")]
                [HideInInspector]
                public bool _BindAddress = true;

                /// <summary>
                /// Wires each enabled binding after base.Bind; every call reads SceneSpotElement,
                /// so the view model must be set before Bind runs.
                /// </summary>
                public override void Bind() {
            base.Bind();
        
            if(_BindLable01) {
                this.BindTextToProperty(_Lable01Input, SceneSpotElement.Lable01Property);
            } 

            if(_BindSceneName) {
                this.BindTextToProperty(_SceneNameInput, SceneSpotElement.SceneNameProperty);
            } 

            if(_BindLabel02) {
                this.BindTextToProperty(_Label02Input, SceneSpotElement.Label02Property);
            } 

            if(_BindSceneIntro) {
                this.BindTextToProperty(_SceneIntroInput, SceneSpotElement.SceneIntroProperty);
            } 

            // Unlike the text properties, Icon goes through BindProperty with IconChanged and its
            // OnlyWhenChanged flag.
            if(_BindIcon) {
                this.BindProperty(SceneSpotElement.IconProperty, IconChanged, _IconOnlyWhenChanged);
            } 

            if(_BindOpenTime) {
                this.BindTextToProperty(_OpenTimeInput, SceneSpotElement.OpenTimeProperty);
            } 

            if(_BindAddress) {
                this.BindTextToProperty(_AddressInput, SceneSpotElement.AddressProperty);
            } 

            
        }
        
        
                /// <summary>
                /// Empty here, so the Icon binding subscribes but has no visible effect until a
                /// subclass overrides this method.
                /// </summary>
                public virtual void IconChanged (UnityEngine.Texture2D arg1){
                }

    }
}
