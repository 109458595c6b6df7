/*
 * Connects a Unity game object to an AtlasDetailGuiViewModel. InitializeViewModel seeds the view
 * model from the inspector fields _Sum, _PlaceId, _PlaceName and _Picture. Bind then links the two
 * Text components to the Sum and PlaceName properties and routes Picture and PlaceId changes to
 * overridable callbacks; each link is made only when its _Bind toggle is set. The Execute methods
 * push GetAtlas and Save commands into the view model's signals with the view model as Sender.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using TaldeTec;

namespace TaldeTec
{
    public class AtlasDetailViewBase : ViewBase {
        /// <summary>
        /// Each _Bind toggle starts true, so every binding in Bind is made unless it is switched
        /// off on the component.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("Sum")]
        public bool _BindSum = true;
    
        [UFToggleGroup("PlaceName")]
        [HideInInspector()]
        public bool _BindPlaceName = true;
    
        [UFToggleGroup("Picture")]
        [HideInInspector()]
        public bool _BindPicture = true;
    
        [UFToggleGroup("PlaceId")]
        [HideInInspector()]
        public bool _BindPlaceId = true;
        /// <summary>
        /// If left empty, this is filled on the first read of AtlasDetailObj.
        /// </summary>
        [SerializeField]
        private AtlasDetailObj _AtlasDetailObj;
        
        /// <summary>
        /// InitializeViewModel copies these inspector values into the view model. The shown code
        /// does not write them back afterwards.
        /// </summary>
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public string _Sum;
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public int _PlaceId;
        
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField()]
        public string _PlaceName;
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public Texture2D _Picture;
        
        [HideInInspector()]
        [UFGroup("Sum")]
        [SerializeField()]
        [FormerlySerializedAs("_Suminput")]
        protected UnityEngine.UI.Text _SumInput;
        
        [HideInInspector()]
        [UFGroup("PlaceName")]
        [SerializeField()]
        [FormerlySerializedAs("_PlaceNameinput")]
        protected UnityEngine.UI.Text _PlaceNameInput;
        
        /// <summary>
        /// Passed as the third argument to BindProperty for PictureChanged; a bool field starts
        /// false unless set.
        /// </summary>
        [UFGroup("Picture")]
        [SerializeField()]
        [HideInInspector()]
        [FormerlySerializedAs("_PictureonlyWhenChanged")]
        protected bool _PictureOnlyWhenChanged;
        
        [SerializeField()]
        [UFGroup("PlaceId")]
        [HideInInspector()]
        [FormerlySerializedAs("_PlaceIdonlyWhenChanged")]
        protected bool _PlaceIdOnlyWhenChanged;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(AtlasDetailGuiViewModel);
            }
        }
        
        /// <summary>
        /// A direct cast of ViewModelObject. It yields null when no view model is attached and
        /// throws InvalidCastException when the attached one is another type.
        /// </summary>
        public AtlasDetailGuiViewModel AtlasDetailGui {
            get {
                return ((AtlasDetailGuiViewModel)(ViewModelObject));
            }
        }
        
        public virtual AtlasDetailObj AtlasDetailObj {
            get {
                // The ?? assignment caches the component. The first read with an empty field calls
                // ViewBindings.EnsureComponent on this game object and stores the result, and
                // later reads return the stored value. A value assigned in the inspector is used
                // without the call.
                return (_AtlasDetailObj ?? (_AtlasDetailObj = ViewBindings.EnsureComponent<AtlasDetailObj>(gameObject)));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            // The cast assumes the model matches ViewModelType. The writes go through the view
            // model's setters, so its property objects must already exist.
            AtlasDetailGuiViewModel viewModel = ((AtlasDetailGuiViewModel)(model));
            viewModel.Sum = this._Sum;
            viewModel.PlaceId = this._PlaceId;
            viewModel.PlaceName = this._PlaceName;
            viewModel.Picture = this._Picture;
        }
        
        public override void Bind() {
            base.Bind();
			if (this._BindSum) {
                this.BindTextToProperty(this._SumInput, this.AtlasDetailGui.SumProperty);
            }
            if (this._BindPlaceName) {
                this.BindTextToProperty(this._PlaceNameInput, this.AtlasDetailGui.PlaceNameProperty);
            }
            if (this._BindPicture) {
                // The third argument is the stored OnlyWhenChanged flag for this property; PlaceId
                // below uses its own flag the same way.
                this.BindProperty(this.AtlasDetailGui.PictureProperty, this.PictureChanged, this._PictureOnlyWhenChanged);
            }
            if (this._BindPlaceId) {
                this.BindProperty(this.AtlasDetailGui.PlaceIdProperty, this.PlaceIdChanged, this._PlaceIdOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hooks that Bind registers as callbacks for Picture and PlaceId; override them to
        /// react to a new value.
        /// </summary>
        public virtual void PictureChanged(Texture2D arg1) {
        }
        
        public virtual void PlaceIdChanged(int arg1) {
        }
        
        /// <summary>
        /// Builds a fresh command with the view model as Sender. The overloads below reuse the
        /// caller's command and overwrite any Sender it already had.
        /// </summary>
        public virtual void ExecuteGetAtlas() {
            this.AtlasDetailGui.GetAtlas.OnNext(new GetAtlasCommand() {
                        Sender = this.AtlasDetailGui});
        }
        
        public virtual void ExecuteSave() {
            this.AtlasDetailGui.Save.OnNext(new SaveCommand() {
                        Sender = this.AtlasDetailGui});
        }
        
        public virtual void ExecuteGetAtlas(GetAtlasCommand command) {
            command.Sender = this.AtlasDetailGui;
            this.AtlasDetailGui.GetAtlas.OnNext(command);
        }
        
        public virtual void ExecuteSave(SaveCommand command) {
            command.Sender = this.AtlasDetailGui;
            this.AtlasDetailGui.Save.OnNext(command);
        }
    }
}
