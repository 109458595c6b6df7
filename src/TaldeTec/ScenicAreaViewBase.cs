/*
 * Ties a ScenicAreaGuiViewModel to a scenic area screen. On initialization, ten inspector values
 * are copied into the view model. Bind then links five string properties directly to UI Text
 * elements and four others to virtual change handlers, each behind its own _Bind flag. Text-bound
 * properties never pass through an overridable handler, so a subclass can only change how they are
 * shown by editing Bind. ExecuteGetScenicArea sends a GetScenicAreaCommand back through the view
 * model.
 */
namespace TaldeTec
{
    using UnityEngine;
    using System;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.Kernel;
    using UnityEngine.EventSystems;
    using uFrame.MVVM.Views;
    using UnityEngine.UI;
    using uFrame.IOC;
    
    
    public partial class ScenicAreaViewBase : ViewBase
    {
        
        /// <summary>
        /// Optional inspector reference; the ScenicAreaNode property fills it from this GameObject
        /// when it is empty.
        /// </summary>
        [SerializeField()]
        private ScenicAreaNode _ScenicAreaNode;
        
        [SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("Copyright")]
        [UnityEngine.Serialization.FormerlySerializedAs("_Copyrightinput")]
        protected Text _CopyrightInput;

        /// <summary>
        /// Text element linked to Location; FormerlySerializedAs keeps values saved under the
        /// lowercase field name loadable.
        /// </summary>
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Location")]
        [UnityEngine.Serialization.FormerlySerializedAs("_Locationinput")]
        [UnityEngine.HideInInspector()]
        protected Text _LocationInput;

        /// <summary>
        /// Forwarded as the only-when-changed argument of the Logo BindProperty call.
        /// </summary>
        [SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_LogoonlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("Logo")]
        protected bool _LogoOnlyWhenChanged = false;

        [SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_OpenTimeinput")]
        [uFrame.MVVM.Attributes.UFGroup("OpenTime")]
        protected Text _OpenTimeInput;

        [SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_Presentationinput")]
        [uFrame.MVVM.Attributes.UFGroup("Presentation")]
        [UnityEngine.HideInInspector()]
        protected Text _PresentationInput;

        /// <summary>
        /// Text element linked to ScenicName when _BindScenicName is true.
        /// </summary>
        [SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_ScenicNameinput")]
        [uFrame.MVVM.Attributes.UFGroup("ScenicName")]
        [UnityEngine.HideInInspector()]
        protected Text _ScenicNameInput;

        /// <summary>
        /// Flag argument for the ScenicPicture1 BindProperty call; its handler in ScenicAreaView
        /// does nothing.
        /// </summary>
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("ScenicPicture1")]
        [UnityEngine.Serialization.FormerlySerializedAs("_ScenicPicture1onlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        protected bool _ScenicPicture1OnlyWhenChanged = false;

        [SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_ScenicPicture2onlyWhenChanged")]
        [uFrame.MVVM.Attributes.UFGroup("ScenicPicture2")]
        [UnityEngine.HideInInspector()]
        protected bool _ScenicPicture2OnlyWhenChanged = false;

        /// <summary>
        /// Flag argument of the VideoUrl BindProperty call; ScenicAreaView's handler ignores nulls
        /// either way.
        /// </summary>
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("VideoUrl")]
        [UnityEngine.Serialization.FormerlySerializedAs("_VideoUrlonlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        protected bool _VideoUrlOnlyWhenChanged = false;

        /// <summary>
        /// Each _Bind flag defaults to true; clearing one makes Bind skip that property entirely,
        /// which leaves its Text element or handler unconnected.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("Presentation")]
        [HideInInspector]
        public bool _BindPresentation = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("Logo")]
        [HideInInspector]
        public bool _BindLogo = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("VideoUrl")]
        [HideInInspector]
        public bool _BindVideoUrl = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("ScenicPicture2")]
        [HideInInspector]
        public bool _BindScenicPicture2 = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("Copyright")]
        [HideInInspector]
        public bool _BindCopyright = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("OpenTime")]
        [HideInInspector]
        public bool _BindOpenTime = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("ScenicName")]
        [HideInInspector]
        public bool _BindScenicName = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("Location")]
        [HideInInspector]
        public bool _BindLocation = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("ScenicPicture1")]
        [HideInInspector]
        public bool _BindScenicPicture1 = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Tells the framework which view model type this view expects; it must match the casts in
        /// ScenicAreaGui and InitializeViewModel.
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(ScenicAreaGuiViewModel);
            }
        }
        
        /// <summary>
        /// Casts the current view model to ScenicAreaGuiViewModel; a view model of another type
        /// throws InvalidCastException.
        /// </summary>
        public ScenicAreaGuiViewModel ScenicAreaGui
        {
            get
            {
                return ((ScenicAreaGuiViewModel)(ViewModelObject));
            }
        }
        
        public virtual ScenicAreaNode ScenicAreaNode
        {
            get
            {
                // Uses the assigned node if there is one; otherwise EnsureComponent supplies one
                // from this GameObject, and it is cached for later calls.
                return this._ScenicAreaNode ?? (this._ScenicAreaNode = ViewBindings.EnsureComponent<ScenicAreaNode>(this.gameObject));
            }
        }

        /// <summary>
        /// Serialized starting values for the view model, all null by default; only
        /// InitializeViewModel reads them.
        /// </summary>
        [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _Location = null;
        [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _Copyright = null;
        [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _OpenTime = null;
        /// <summary>
        /// Copied into the view model's Icon, but Bind sets up no binding for Icon.
        /// </summary>
        [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public Texture2D _Icon = null;
        [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _VideoUrl = null;
        [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public Texture2D _Logo = null;
        [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _Presentation = null;
        [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _ScenicName = null;
        [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public Texture2D _ScenicPicture1 = null;
        [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public Texture2D _ScenicPicture2 = null;

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            // The base runs first. The ten assignments that follow then replace the view model's
            // values with the inspector ones, null included, so an unset field clears the matching
            // property.
            base.InitializeViewModel(model);
            var casted = ((ScenicAreaGuiViewModel)(model));
            casted.Location = this._Location;
            casted.Copyright = this._Copyright;
            casted.OpenTime = this._OpenTime;
            casted.Icon = this._Icon;
            casted.VideoUrl = this._VideoUrl;
            casted.Logo = this._Logo;
            casted.Presentation = this._Presentation;
            casted.ScenicName = this._ScenicName;
            casted.ScenicPicture1 = this._ScenicPicture1;
            casted.ScenicPicture2 = this._ScenicPicture2;
        }
        
        public override void Bind()
        {
            base.Bind();
			// Text bindings connect the property to its Text element without calling any virtual
			// handler, so overriding a Changed method has no effect on them.
			if (_BindPresentation)
			{
                this.BindTextToProperty(this._PresentationInput, this.ScenicAreaGui.PresentationProperty);
			}

			if (_BindLogo)
			{
                // Property bindings route each value to a virtual handler, here LogoChanged, which
                // ScenicAreaView overrides with an empty body.
                ViewBindings.BindProperty<UnityEngine.Texture2D>(this, this.ScenicAreaGui.LogoProperty, LogoChanged, this._LogoOnlyWhenChanged);
			}

			if (_BindVideoUrl)
			{
                // VideoUrl changes go to VideoUrlChanged, the only handler that ScenicAreaView
                // gives a body.
                ViewBindings.BindProperty<string>(this, this.ScenicAreaGui.VideoUrlProperty, this.VideoUrlChanged, this._VideoUrlOnlyWhenChanged);
			}

			if (_BindScenicPicture2)
			{
                ViewBindings.BindProperty<UnityEngine.Texture2D>(this, this.ScenicAreaGui.ScenicPicture2Property, this.ScenicPicture2Changed, this._ScenicPicture2OnlyWhenChanged);
			}

			if (_BindCopyright)
			{
                this.BindTextToProperty(this._CopyrightInput, this.ScenicAreaGui.CopyrightProperty);
			}

			if (_BindOpenTime)
			{
                this.BindTextToProperty(this._OpenTimeInput, this.ScenicAreaGui.OpenTimeProperty);
			}

			if (_BindScenicName)
			{
                this.BindTextToProperty(this._ScenicNameInput, this.ScenicAreaGui.ScenicNameProperty);
			}

			if (_BindLocation)
			{
                this.BindTextToProperty(this._LocationInput, this.ScenicAreaGui.LocationProperty);
			}

			if (_BindScenicPicture1)
			{
                ViewBindings.BindProperty<UnityEngine.Texture2D>(this, this.ScenicAreaGui.ScenicPicture1Property, this.ScenicPicture1Changed, this._ScenicPicture1OnlyWhenChanged);
			}
        }
        
        /// <summary>
        /// Empty defaults; subclasses override only the ones they need.
        /// </summary>
        public virtual void LogoChanged(UnityEngine.Texture2D arg1)
        {
        }
        
        public virtual void VideoUrlChanged(string arg1)
        {
        }
        
        public virtual void ScenicPicture2Changed(UnityEngine.Texture2D arg1)
        {
        }
        
        public virtual void ScenicPicture1Changed(UnityEngine.Texture2D arg1)
        {
        }
        
        /// <summary>
        /// Builds a new command whose Sender is the current view model and pushes it through
        /// GetScenicArea.
        /// </summary>
        public virtual void ExecuteGetScenicArea()
        {
            this.ScenicAreaGui.GetScenicArea.OnNext(new TaldeTec.GetScenicAreaCommand() {
                        Sender = ScenicAreaGui,
                    });
        }
        
        /// <summary>
        /// Replaces any Sender on the given command with this view's ScenicAreaGui before sending
        /// it through GetScenicArea.
        /// </summary>
        public virtual void ExecuteGetScenicArea(GetScenicAreaCommand command)
        {
            command.Sender = ScenicAreaGui;
            this.ScenicAreaGui.GetScenicArea.OnNext(command);
        }
    }
}
