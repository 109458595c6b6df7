/*
 * Backs a RecommendPlaceViewModel with a Unity view whose hidden serialized fields seed the
 * model's PlaceName, Icon, Enable and PlaceId during InitializeViewModel. Bind then wires the
 * model to the scene, gated by one _Bind toggle per member. Icon and Enable changes go to the
 * empty virtual hooks IconChanged and EnableChanged, PlaceName goes to a UGUI Text, and a target
 * GameObject goes to the GotoMainGui command. Both ExecuteGotoMainGui overloads publish into that
 * same command stream with the view model as Sender.
 */
namespace TaldeTec {
    
    
    /// <summary>
    /// 
    ///             プロパティを定義
    ///         
    /// </summary>
    public class RecommendPlaceItemBase : uFrame.MVVM.Views.ViewBase {
        
        /// <summary>
        /// Starting value copied into the view model by InitializeViewModel; nothing in this class
        /// writes back to it, so the view model's property holds the live value afterwards.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public string _PlaceName;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public UnityEngine.Texture2D _Icon;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public bool _Enable;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public int _PlaceId;
        
        /// <summary>
        /// When false, Bind skips the Icon binding, so IconChanged is not invoked through this
        /// class.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("Icon")]
        [UnityEngine.HideInInspector()]
        public bool _BindIcon = true;
        
        /// <summary>
        /// Passed as the last argument of BindProperty for Icon; FormerlySerializedAs keeps values
        /// saved under the older lower-case field name.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("Icon")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IcononlyWhenChanged")]
        protected bool _IconOnlyWhenChanged;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("PlaceName")]
        [UnityEngine.HideInInspector()]
        public bool _BindPlaceName = true;
        
        /// <summary>
        /// Text element that BindTextToProperty links to PlaceNameProperty; only read when
        /// _BindPlaceName is true.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("PlaceName")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PlaceNameinput")]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.UI.Text _PlaceNameInput;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("GotoMainGui")]
        [UnityEngine.HideInInspector()]
        public bool _BindGotoMainGui = true;
        
        /// <summary>
        /// GameObject handed to BindGameObjectToCommand so it is tied to the GotoMainGui command of
        /// the bound view model.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("GotoMainGui")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_GotoMainGuitarget")]
        protected UnityEngine.GameObject _GotoMainGuiTarget;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("Enable")]
        [UnityEngine.HideInInspector()]
        public bool _BindEnable = true;
        
        [uFrame.MVVM.Attributes.UFGroup("Enable")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_EnableonlyWhenChanged")]
        protected bool _EnableOnlyWhenChanged;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(RecommendPlaceViewModel);
            }
        }
        
        /// <summary>
        /// Typed view of ViewModelObject; the cast throws InvalidCastException if a different view
        /// model type is bound, and yields null if ViewModelObject is null.
        /// </summary>
        public RecommendPlaceViewModel RecommendPlace {
            get {
                return ((RecommendPlaceViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Runs the base initialization first, then copies the four inspector values, e.g. _PlaceId
        /// 7 and _Enable true give PlaceId 7 and Enable true on the model.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
            RecommendPlaceViewModel viewModel = ((RecommendPlaceViewModel)(model));
            viewModel.PlaceName = this._PlaceName;
            viewModel.Icon = this._Icon;
            viewModel.Enable = this._Enable;
            viewModel.PlaceId = this._PlaceId;
        }
        
        /// <summary>
        /// base.Bind runs before any binding here, and each block reads RecommendPlace, so the view
        /// model must already be a RecommendPlaceViewModel; turning a toggle off leaves that member
        /// unbound.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if ((this._BindIcon == true)) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<UnityEngine.Texture2D>(this, this.RecommendPlace.IconProperty, this.IconChanged, this._IconOnlyWhenChanged);
            }
            if ((this._BindPlaceName == true)) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._PlaceNameInput, this.RecommendPlace.PlaceNameProperty);
            }
            if ((this._BindGotoMainGui == true)) {
                uFrame.MVVM.Bindings.MyUguiExtensions.BindGameObjectToCommand<GotoMainGuiCommand>(this, this._GotoMainGuiTarget, this.RecommendPlace.GotoMainGui);
            }
            if ((this._BindEnable == true)) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<bool>(this, this.RecommendPlace.EnableProperty, this.EnableChanged, this._EnableOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook for subclasses; receives the new Texture2D each time the Icon binding fires.
        /// </summary>
        public virtual void IconChanged(UnityEngine.Texture2D arg1) {
        }
        
        public virtual void EnableChanged(bool arg1) {
        }
        
        /// <summary>
        /// Builds a new command, sets Sender to the current view model so handlers know its origin,
        /// and pushes it with OnNext.
        /// </summary>
        public virtual void ExecuteGotoMainGui() {
            GotoMainGuiCommand command = new GotoMainGuiCommand();
            command.Sender = this.RecommendPlace;
            this.RecommendPlace.GotoMainGui.OnNext(command);
        }
        
        /// <summary>
        /// Reuses the caller's command but overwrites any Sender it already carried with the
        /// current view model.
        /// </summary>
        public virtual void ExecuteGotoMainGui(GotoMainGuiCommand command) {
            command.Sender = this.RecommendPlace;
            this.RecommendPlace.GotoMainGui.OnNext(command);
        }
    }
}
