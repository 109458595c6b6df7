/*
 * Seeds a ScenicNoteItemViewModel from nine inspector-set fields in InitializeViewModel. Bind
 * connects Content, LoveCount, PlaceLable, Time and Name to Text components, and sends IsLove and
 * Icon to overridable handlers. IsPlace and PlaceId are copied into the model but never bound
 * here, so later changes to them reach nothing in this class. Every binding has its own _Bind
 * toggle that defaults to true, and both handlers stay empty until a subclass overrides them.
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
    public class ScenicNoteItemViewBase : uFrame.MVVM.Views.ViewBase {


            /// <summary>
            /// Starting values read only by InitializeViewModel; LoveCount is held as a string and
            /// bound to Text, while IsLove is a separate bool that is bound to a handler.
            /// </summary>
            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public Texture2D _Icon;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public bool _IsPlace;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _Time;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _Content;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _PlaceLable;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _LoveCount;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _Name;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public bool _IsLove;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public int _PlaceId;
        
                
            /// <summary>
            /// Passed to BindProperty for IsLove; _IconOnlyWhenChanged below does the same for
            /// Icon.
            /// </summary>
            [SerializeField]
            [UFGroup("IsLove")]
            [HideInInspector]
            [FormerlySerializedAs("_IsLoveonlyWhenChanged")]
            protected bool _IsLoveOnlyWhenChanged;

            /// <summary>
            /// Text targets for the five string bindings; each receives the property named in its
            /// UFGroup.
            /// </summary>
            [SerializeField]
            [UFGroup("Content")]
            [HideInInspector]
            [FormerlySerializedAs("_Contentinput")]
            protected Text _ContentInput;

            [SerializeField]
            [UFGroup("LoveCount")]
            [HideInInspector]
            [FormerlySerializedAs("_LoveCountinput")]
            protected Text _LoveCountInput;

            [SerializeField]
            [UFGroup("PlaceLable")]
            [HideInInspector]
            [FormerlySerializedAs("_PlaceLableinput")]
            protected Text _PlaceLableInput;

            [SerializeField]
            [UFGroup("Time")]
            [HideInInspector]
            [FormerlySerializedAs("_Timeinput")]
            protected Text _TimeInput;

            [SerializeField]
            [UFGroup("Name")]
            [HideInInspector]
            [FormerlySerializedAs("_Nameinput")]
            protected Text _NameInput;

            [SerializeField]
            [UFGroup("Icon")]
            [HideInInspector]
            [FormerlySerializedAs("_IcononlyWhenChanged")]
            protected bool _IconOnlyWhenChanged;

        
        
                public override string DefaultIdentifier {
                    get {
                        return base.DefaultIdentifier;
                    }
                }
                
                public override Type ViewModelType {
            		get {
            			return typeof(ScenicNoteItemViewModel);
            		}
            	}
            	/// <summary>
            	/// Casts ViewModelObject on each read; a model of another type throws
            	/// InvalidCastException, and a null model makes the Bind calls throw when they read
            	/// a property.
            	/// </summary>
            	public ScenicNoteItemViewModel ScenicNoteItem {
            		get {
            			return ((ScenicNoteItemViewModel)(this.ViewModelObject));
            		}
            	}

                /// <summary>
                /// Copies all nine fields after the base initialization, so these values replace
                /// what the base call left for the same properties; Icon is copied as a reference.
                /// </summary>
                protected override void InitializeViewModel (ViewModel model){
            base.InitializeViewModel(model);
            var typedElement = ((ScenicNoteItemViewModel)(model));

                typedElement.Icon = _Icon;
                typedElement.IsPlace = _IsPlace;
                typedElement.Time = _Time;
                typedElement.Content = _Content;
                typedElement.PlaceLable = _PlaceLable;
                typedElement.LoveCount = _LoveCount;
                typedElement.Name = _Name;
                typedElement.IsLove = _IsLove;
                typedElement.PlaceId = _PlaceId;
        }
        
                /// <summary>
                /// A cleared toggle only skips the binding in Bind; the starting value is still
                /// copied in InitializeViewModel.
                /// </summary>
                [UFToggleGroup("IsLove")]
                [HideInInspector]
                public bool _BindIsLove = true;
                
                [UFToggleGroup("Content")]
                [HideInInspector]
                public bool _BindContent = true;
                
                [UFToggleGroup("LoveCount")]
                [HideInInspector]
                public bool _BindLoveCount = true;
                
                [UFToggleGroup("PlaceLable")]
                [HideInInspector]
                public bool _BindPlaceLable = true;
                
                [UFToggleGroup("Time")]
                [HideInInspector]
                public bool _BindTime = true;
                
                [UFToggleGroup("Name")]
                [HideInInspector]
                public bool _BindName = true;
                
                [UFToggleGroup("Icon")]
                [HideInInspector]
                public bool _BindIcon = true;

        /// <summary>
        /// Wires each enabled binding after base.Bind; ScenicNoteItem is read for every call, so
        /// the view model must already be set.
        /// </summary>
        public override void Bind() {
            base.Bind();
        
            if(_BindIsLove) {
                this.BindProperty(ScenicNoteItem.IsLoveProperty, IsLoveChanged, _IsLoveOnlyWhenChanged);
            } 

            if(_BindContent) {
                this.BindTextToProperty(_ContentInput, ScenicNoteItem.ContentProperty);
            } 

            if(_BindLoveCount) {
                this.BindTextToProperty(_LoveCountInput, ScenicNoteItem.LoveCountProperty);
            } 

            if(_BindPlaceLable) {
                this.BindTextToProperty(_PlaceLableInput, ScenicNoteItem.PlaceLableProperty);
            } 

            if(_BindTime) {
                this.BindTextToProperty(_TimeInput, ScenicNoteItem.TimeProperty);
            } 

            if(_BindName) {
                this.BindTextToProperty(_NameInput, ScenicNoteItem.NameProperty);
            } 

            // Icon, like IsLove, is bound to a handler rather than to a Text component.
            if(_BindIcon) {
                this.BindProperty(ScenicNoteItem.IconProperty, IconChanged, _IconOnlyWhenChanged);
            } 

            
        }
        
        
        /// <summary>
        /// Empty by default, so the IsLove subscription does nothing visible until a subclass
        /// overrides this method.
        /// </summary>
        public virtual void IsLoveChanged (System.Boolean arg1){
        }
        
        /// <summary>
        /// Receives the new Texture2D; it is empty here in the same way as IsLoveChanged.
        /// </summary>
        public virtual void IconChanged (UnityEngine.Texture2D arg1){
        }

    }
}
