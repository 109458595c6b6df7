/*
 * Links a Unity GameObject to a FigureGuiViewModel. InitializeViewModel first copies values set in
 * the inspector into the model. Bind then attaches UI Text controls and change hooks to the
 * model's properties, and a per-property toggle controls each pair. The change hooks are empty
 * virtual methods that a subclass can override. Both ExecuteGetFigure overloads push a
 * GetFigureCommand into the model's GetFigure signal with the model as sender. The four figure
 * component accessors get their components through ViewBindings.EnsureComponent on first access
 * and keep them in serialized fields.
 */
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using System;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.Serialization;

namespace TaldeTec {
    public class FigureGuiViewBase : ViewBase {
        /// <summary>
        /// Sub-component references; when one is still null, the matching accessor below fills it
        /// on first read.
        /// </summary>
        [SerializeField]
        private FigureHintText _FigureHintText;
        [SerializeField]
        private FigureImage _FigureImage;
        [SerializeField]
        private FigureLableText _FigureLableText;
        [SerializeField]
        private FigureRelations _FigureRelations;

        /// <summary>
        /// Inspector seed values; InitializeViewModel copies all six into the model, so an empty
        /// _Name here becomes the model's initial Name.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _Name;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public int _FigureId;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public int _FigureType;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _FigureLabel;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public Texture2D _FigurePicture;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _Introduce;

        /// <summary>
        /// Text control that Bind attaches to NameProperty when _BindName is set; _FigureLabelInput
        /// and _IntroduceInput pair with their own properties the same way.
        /// </summary>
        [UFGroup("Name")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_Nameinput")]
        protected UnityEngine.UI.Text _NameInput;

        /// <summary>
        /// Passed as the last argument of ViewBindings.BindProperty for the FigurePicture hook;
        /// each ...OnlyWhenChanged field below plays that role for its own property and defaults to
        /// false.
        /// </summary>
        [FormerlySerializedAs("_FigurePictureonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("FigurePicture")]
        protected bool _FigurePictureOnlyWhenChanged = false;
        [UFGroup("FigureLabel")]
        [SerializeField]
        [FormerlySerializedAs("_FigureLabelonlyWhenChanged")]
        [HideInInspector]
        protected bool _FigureLabelOnlyWhenChanged = false;
        [SerializeField]
        [FormerlySerializedAs("_NameonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("Name")]
        protected bool _NameOnlyWhenChanged = false;

        [HideInInspector]
        [SerializeField]
        [UFGroup("FigureLabel")]
        [FormerlySerializedAs("_FigureLabelinput")]
        protected UnityEngine.UI.Text _FigureLabelInput;

        [HideInInspector]
        [SerializeField]
        [UFGroup("Introduce")]
        [FormerlySerializedAs("_Introduceinput")]
        protected UnityEngine.UI.Text _IntroduceInput;

        [FormerlySerializedAs("_FigureIdonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("FigureId")]
        protected bool _FigureIdOnlyWhenChanged = false;

        [FormerlySerializedAs("_FigureTypeonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("FigureType")]
        protected bool _FigureTypeOnlyWhenChanged = false;

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        /// <summary>
        /// FigureGui and InitializeViewModel both cast to this type, so a model of any other type
        /// makes them throw InvalidCastException.
        /// </summary>
        public override Type ViewModelType {
            get {
                return typeof(FigureGuiViewModel);
            }
        }

        /// <summary>
        /// Typed view of ViewModelObject; every binding and command below reads the model through
        /// it on each call rather than caching it.
        /// </summary>
        public FigureGuiViewModel FigureGui {
            get {
                return (FigureGuiViewModel)ViewModelObject;
            }
        }
        /// <summary>
        /// The first read calls EnsureComponent and stores the result, so later reads return the
        /// cached field without another lookup; the other three accessors work the same way.
        /// </summary>
        public virtual FigureHintText FigureHintText {
            get {
                return _FigureHintText ?? (_FigureHintText = ViewBindings.EnsureComponent<FigureHintText>(gameObject));
            }
        }
        public virtual FigureImage FigureImage {
            get {
                return _FigureImage ?? (_FigureImage = ViewBindings.EnsureComponent<FigureImage>(gameObject));
            }
        }
        public virtual FigureLableText FigureLableText {
            get {
                return _FigureLableText ?? (_FigureLableText = ViewBindings.EnsureComponent<FigureLableText>(gameObject));
            }
        }
        public virtual FigureRelations FigureRelations {
            get {
                return _FigureRelations ?? (_FigureRelations = ViewBindings.EnsureComponent<FigureRelations>(gameObject));
            }
        }

        /// <summary>
        /// Base initialization runs first; after that, the six inspector values are assigned to the
        /// model, replacing any value the base gave those properties.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var viewModel = (FigureGuiViewModel)model;
            viewModel.Name = _Name;
            viewModel.FigureId = _FigureId;
            viewModel.FigureType = _FigureType;
            viewModel.FigureLabel = _FigureLabel;
            viewModel.FigurePicture = _FigurePicture;
            viewModel.Introduce = _Introduce;
        }
        /// <summary>
        /// Per-property switches read by Bind; clearing one skips every binding for that property,
        /// e.g. _BindName false leaves both the Name text and NameChanged unbound.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("Name")]
        public bool _BindName = true;
        [HideInInspector]
        [UFToggleGroup("FigurePicture")]
        public bool _BindFigurePicture = true;
        [HideInInspector]
        [UFToggleGroup("FigureLabel")]
        public bool _BindFigureLabel = true;
        [HideInInspector]
        [UFToggleGroup("Introduce")]
        public bool _BindIntroduce = true;
        [HideInInspector]
        [UFToggleGroup("FigureId")]
        public bool _BindFigureId = true;
        [HideInInspector]
        [UFToggleGroup("FigureType")]
        public bool _BindFigureType = true;

        /// <summary>
        /// Each enabled property gets a Text binding, a hook binding, or both. Name and FigureLabel
        /// get both, Introduce gets only text, and FigurePicture, FigureId and FigureType get only
        /// hooks. Every call goes through FigureGui, so the model must already be assigned when
        /// Bind runs.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (_BindName) {
                this.BindTextToProperty(_NameInput, FigureGui.NameProperty);
            }
            if (_BindFigurePicture) {
                ViewBindings.BindProperty(this, FigureGui.FigurePictureProperty, FigurePictureChanged, _FigurePictureOnlyWhenChanged);
            }
            if (_BindFigureLabel) {
                ViewBindings.BindProperty(this, FigureGui.FigureLabelProperty, FigureLabelChanged, _FigureLabelOnlyWhenChanged);
            }
            if (_BindName) {
                ViewBindings.BindProperty(this, FigureGui.NameProperty, NameChanged, _NameOnlyWhenChanged);
            }
            if (_BindFigureLabel) {
                this.BindTextToProperty(_FigureLabelInput, FigureGui.FigureLabelProperty);
            }
            if (_BindIntroduce) {
                this.BindTextToProperty(_IntroduceInput, FigureGui.IntroduceProperty);
            }
            if (_BindFigureId) {
                ViewBindings.BindProperty(this, FigureGui.FigureIdProperty, FigureIdChanged, _FigureIdOnlyWhenChanged);
            }
            if (_BindFigureType) {
                ViewBindings.BindProperty(this, FigureGui.FigureTypeProperty, FigureTypeChanged, _FigureTypeOnlyWhenChanged);
            }
        }

        /// <summary>
        /// Empty hooks passed as callbacks by Bind; a subclass overrides them to react to the new
        /// value.
        /// </summary>
        public virtual void FigurePictureChanged(Texture2D arg1) {
        }

        public virtual void FigureLabelChanged(string arg1) {
        }

        public virtual void NameChanged(string arg1) {
        }

        public virtual void FigureIdChanged(int arg1) {
        }

        public virtual void FigureTypeChanged(int arg1) {
        }

        /// <summary>
        /// Builds a fresh command with the model as sender and no argument set, then publishes it
        /// on the GetFigure signal.
        /// </summary>
        public virtual void ExecuteGetFigure() {
            FigureGui.GetFigure.OnNext(new GetFigureCommand{ Sender = FigureGui });
        }

        /// <summary>
        /// Overwrites any Sender already on the passed command before publishing it, so the
        /// caller's other fields survive but the sender is always this view's model.
        /// </summary>
        public virtual void ExecuteGetFigure(GetFigureCommand command) {
            command.Sender = FigureGui;
            FigureGui.GetFigure.OnNext(command);
        }
    }
}
