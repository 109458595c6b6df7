/*
 * Keeps an AFullingShotViewModel and a Unity view in step. Values set in the inspector are kept in
 * serialized fields and copied into the model when it is initialized. Bind then links model
 * properties to UI Text components, to change handlers, or to the AddLove command, and each link
 * is gated by its own _Bind flag. The empty virtual handlers are hooks for a derived view to fill
 * in. The two ExecuteAddLove methods push a command into the model's AddLove stream with this
 * view's model as its sender.
 */
namespace TaldeTec
{
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    using System.Timers;
    using UniRx;
    using UnityEngine.Serialization;
    using uFrame.MVVM.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.Help;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Bindings;
    using  uFrame.MVVM.Views;
    using UnityEngine.Serialization;
    using  TaldeTec;


    public class AFullingShotViewBase : ViewBase
    {

        /// <summary>
        /// Passes the base identifier through unchanged, so this view uses whatever identifier
        /// ViewBase would give it.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Reports AFullingShotViewModel as the model type for this view, matching the casts made
        /// in AFullingShot and InitializeViewModel.
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(AFullingShotViewModel);
            }
        }
        
        /// <summary>
        /// Typed access to the attached model, read by Bind and by both Execute methods. The cast
        /// returns null when no model is attached and throws InvalidCastException if
        /// ViewModelObject holds another model type.
        /// </summary>
        public AFullingShotViewModel AFullingShot
        {
            get
            {
                return ((AFullingShotViewModel)(ViewModelObject));
            }
        }

        /// <summary>
        /// Start values for the model, one per property, hidden from the default inspector and
        /// shown under the framework's editor group. InitializeViewModel copies all twenty of these
        /// fields into the model.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _Atlas1Love;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _ScenicName;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _LoveCount;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public int _Atlas1Id;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _Atlas1Browse;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _OpenTime;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _Atlas2Love;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _Atlas1IocnName;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _Atlas2Browse;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _Atlas2IocnName;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public bool _AddNewPopular;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _Atlas2Name;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _Note;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public int _LastIndex;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _Intro;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _Audio;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _PlaceNum;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public int _Atlas2Id;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public bool _IsLove;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _Atlas1Name;

        /// <summary>
        /// Text targets for the string properties linked in Bind. FormerlySerializedAs lets Unity
        /// load values saved under the older field name ending in lower-case "input".
        /// </summary>
        [UFGroup("Intro")]
        [FormerlySerializedAs("_Introinput")]
        [SerializeField()]
        [HideInInspector]
        protected Text _IntroInput;

        [UFGroup("Atlas2Browse")]
        [FormerlySerializedAs("_Atlas2Browseinput")]
        [SerializeField()]
        [HideInInspector]
        protected Text _Atlas2BrowseInput;

        [UFGroup("LoveCount")]
        [FormerlySerializedAs("_LoveCountinput")]
        [SerializeField()]
        [HideInInspector]
        protected Text _LoveCountInput;

        [UFGroup("Atlas1Love")]
        [FormerlySerializedAs("_Atlas1Loveinput")]
        [SerializeField()]
        [HideInInspector]
        protected Text _Atlas1LoveInput;

        [UFGroup("Atlas2Name")]
        [FormerlySerializedAs("_Atlas2Nameinput")]
        [SerializeField()]
        [HideInInspector]
        protected Text _Atlas2NameInput;

        [UFGroup("OpenTime")]
        [FormerlySerializedAs("_OpenTimeinput")]
        [SerializeField()]
        [HideInInspector]
        protected Text _OpenTimeInput;

        [UFGroup("ScenicName")]
        [FormerlySerializedAs("_ScenicNameinput")]
        [SerializeField()]
        [HideInInspector]
        protected Text _ScenicNameInput;

        [UFGroup("PlaceNum")]
        [FormerlySerializedAs("_PlaceNuminput")]
        [SerializeField()]
        [HideInInspector]
        protected Text _PlaceNumInput;

        /// <summary>
        /// Handed straight to BindProperty with Atlas2IocnNameChanged. IsLove and Atlas1IocnName
        /// have flags of the same kind, and these three are the only properties bound to handlers
        /// rather than to Text.
        /// </summary>
        [UFGroup("Atlas2IocnName")]
        [FormerlySerializedAs("_Atlas2IocnNameonlyWhenChanged")]
        [SerializeField()]
        [HideInInspector]
        protected bool _Atlas2IocnNameOnlyWhenChanged;

        [UFGroup("Atlas1Browse")]
        [FormerlySerializedAs("_Atlas1Browseinput")]
        [SerializeField()]
        [HideInInspector]
        protected Text _Atlas1BrowseInput;

        [UFGroup("IsLove")]
        [FormerlySerializedAs("_IsLoveonlyWhenChanged")]
        [SerializeField()]
        [HideInInspector]
        protected bool _IsLoveOnlyWhenChanged;

        [UFGroup("Atlas2Love")]
        [FormerlySerializedAs("_Atlas2Loveinput")]
        [SerializeField()]
        [HideInInspector]
        protected Text _Atlas2LoveInput;

        [UFGroup("Atlas1Name")]
        [FormerlySerializedAs("_Atlas1Nameinput")]
        [SerializeField()]
        [HideInInspector]
        protected Text _Atlas1NameInput;

        [UFGroup("Atlas1IocnName")]
        [FormerlySerializedAs("_Atlas1IocnNameonlyWhenChanged")]
        [SerializeField()]
        [HideInInspector]
        protected bool _Atlas1IocnNameOnlyWhenChanged;

        [UFGroup("Note")]
        [FormerlySerializedAs("_Noteinput")]
        [SerializeField()]
        [HideInInspector]
        protected Text _NoteInput;

        /// <summary>
        /// Per-link switches, all true by default. Clearing one in the inspector makes Bind skip
        /// that link entirely, so its Text or handler is never connected, while the model property
        /// itself is unaffected.
        /// </summary>
        [UFToggleGroup("Intro")]
        [HideInInspector]
        public bool _BindIntro = true;

        [UFToggleGroup("Atlas2Browse")]
        [HideInInspector]
        public bool _BindAtlas2Browse = true;

        [UFToggleGroup("LoveCount")]
        [HideInInspector]
        public bool _BindLoveCount = true;

        [UFToggleGroup("Atlas1Love")]
        [HideInInspector]
        public bool _BindAtlas1Love = true;

        [UFToggleGroup("Atlas2Name")]
        [HideInInspector]
        public bool _BindAtlas2Name = true;

        [UFToggleGroup("OpenTime")]
        [HideInInspector]
        public bool _BindOpenTime = true;

        [UFToggleGroup("ScenicName")]
        [HideInInspector]
        public bool _BindScenicName = true;

        [UFToggleGroup("PlaceNum")]
        [HideInInspector]
        public bool _BindPlaceNum = true;

        [UFToggleGroup("Atlas2IocnName")]
        [HideInInspector]
        public bool _BindAtlas2IocnName = true;

        [UFToggleGroup("Atlas1Browse")]
        [HideInInspector]
        public bool _BindAtlas1Browse = true;

        [UFToggleGroup("IsLove")]
        [HideInInspector]
        public bool _BindIsLove = true;

        [UFToggleGroup("Atlas2Love")]
        [HideInInspector]
        public bool _BindAtlas2Love = true;

        /// <summary>
        /// AddLove has a switch but no Text or only-when-changed field, because Bind wires it
        /// through BindCommandExecuted as a command, not as a property.
        /// </summary>
        [UFToggleGroup("AddLove")]
        [HideInInspector]
        public bool _BindAddLove = true;

        [UFToggleGroup("Atlas1Name")]
        [HideInInspector]
        public bool _BindAtlas1Name = true;

        [UFToggleGroup("Atlas1IocnName")]
        [HideInInspector]
        public bool _BindAtlas1IocnName = true;

        [UFToggleGroup("Note")]
        [HideInInspector]
        public bool _BindNote = true;
  
        /// <summary>
        /// Seeds a new model from the serialized fields. Atlas1Id, Atlas2Id, AddNewPopular,
        /// LastIndex and Audio are set here but get no link in Bind, so this copy is the only place
        /// the view writes them.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            // Base initialization runs first, so the assignments below are the last writes to
            // these properties and win over any value the base set.
            base.InitializeViewModel(model);
            // Direct cast: a model of another type throws here, before any property is assigned.
            AFullingShotViewModel viewModel = ((AFullingShotViewModel)model);
             viewModel.Atlas1Love = this._Atlas1Love;
             viewModel.ScenicName = this._ScenicName;
             viewModel.LoveCount = this._LoveCount;
             viewModel.Atlas1Id = this._Atlas1Id;
             viewModel.Atlas1Browse = this._Atlas1Browse;
             viewModel.OpenTime = this._OpenTime;
             viewModel.Atlas2Love = this._Atlas2Love;
             viewModel.Atlas1IocnName = this._Atlas1IocnName;
             viewModel.Atlas2Browse = this._Atlas2Browse;
             viewModel.Atlas2IocnName = this._Atlas2IocnName;
             viewModel.AddNewPopular = this._AddNewPopular;
             viewModel.Atlas2Name = this._Atlas2Name;
             viewModel.Note = this._Note;
             viewModel.LastIndex = this._LastIndex;
             viewModel.Intro = this._Intro;
             viewModel.Audio = this._Audio;
             viewModel.PlaceNum = this._PlaceNum;
             viewModel.Atlas2Id = this._Atlas2Id;
             viewModel.IsLove = this._IsLove;
             viewModel.Atlas1Name = this._Atlas1Name;
		
        }
        
        /// <summary>
        /// Each enabled switch adds one link from AFullingShot to the view: twelve properties go to
        /// Text components, three go to change handlers and one command goes to AddLoveExecuted.
        /// Every branch reads AFullingShot, so a model must already be attached.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindIntro)
            {
                this.BindTextToProperty(_IntroInput, AFullingShot.IntroProperty);
            }
			if (_BindAtlas2Browse)
            {
                this.BindTextToProperty(_Atlas2BrowseInput, AFullingShot.Atlas2BrowseProperty);
            }
			if (_BindLoveCount)
            {
                this.BindTextToProperty(_LoveCountInput, AFullingShot.LoveCountProperty);
            }
			if (_BindAtlas1Love)
            {
                this.BindTextToProperty(_Atlas1LoveInput, AFullingShot.Atlas1LoveProperty);
            }
			if (_BindAtlas2Name)
            {
                this.BindTextToProperty(_Atlas2NameInput, AFullingShot.Atlas2NameProperty);
            }
			if (_BindOpenTime)
            {
                this.BindTextToProperty(_OpenTimeInput, AFullingShot.OpenTimeProperty);
            }
			if (_BindScenicName)
            {
                this.BindTextToProperty(_ScenicNameInput, AFullingShot.ScenicNameProperty);
            }
			if (_BindPlaceNum)
            {
                this.BindTextToProperty(_PlaceNumInput, AFullingShot.PlaceNumProperty);
            }
			// The serialized _Atlas2IocnNameOnlyWhenChanged flag is passed along with the handler,
			// so the inspector setting reaches this binding unchanged.
			if (_BindAtlas2IocnName)
            {
                this.BindProperty<string>(AFullingShot.Atlas2IocnNameProperty, Atlas2IocnNameChanged, _Atlas2IocnNameOnlyWhenChanged );
            }
			if (_BindAtlas1Browse)
            {
                this.BindTextToProperty(_Atlas1BrowseInput, AFullingShot.Atlas1BrowseProperty);
            }
			if (_BindIsLove)
            {
                this.BindProperty<bool>(AFullingShot.IsLoveProperty, IsLoveChanged, _IsLoveOnlyWhenChanged );
            }
			if (_BindAtlas2Love)
            {
                this.BindTextToProperty(_Atlas2LoveInput, AFullingShot.Atlas2LoveProperty);
            }
			// Registers AddLoveExecuted for the same AddLove command that the ExecuteAddLove
			// methods publish to.
			if (_BindAddLove)
            {
                this.BindCommandExecuted(AFullingShot.AddLove, AddLoveExecuted);
            }
			if (_BindAtlas1Name)
            {
                this.BindTextToProperty(_Atlas1NameInput, AFullingShot.Atlas1NameProperty);
            }
			if (_BindAtlas1IocnName)
            {
                this.BindProperty<string>(AFullingShot.Atlas1IocnNameProperty, Atlas1IocnNameChanged, _Atlas1IocnNameOnlyWhenChanged );
            }
			if (_BindNote)
            {
                this.BindTextToProperty(_NoteInput, AFullingShot.NoteProperty);
            }
        }

        /// <summary>
        /// Empty hook reached through the BindProperty link for Atlas2IocnName. The base class does
        /// nothing with the new value.
        /// </summary>
        public virtual void Atlas2IocnNameChanged(string arg1)
        {
        }
		
        public virtual void IsLoveChanged(bool arg1)
        {
        }
		
        /// <summary>
        /// Empty hook registered in Bind for the AddLove command. A derived view overrides it to
        /// react when that command is executed.
        /// </summary>
        public virtual void AddLoveExecuted(AddLoveCommand command)
        {
        }
		
        public virtual void Atlas1IocnNameChanged(string arg1)
        {
        }
		
        /// <summary>
        /// Builds a fresh AddLoveCommand whose Sender is the current model and pushes it with
        /// OnNext. If no model is attached, AFullingShot is null and this throws
        /// NullReferenceException.
        /// </summary>
        public virtual void ExecuteAddLove()
        {
            AFullingShot.AddLove.OnNext(new AddLoveCommand(){Sender = AFullingShot,});	
        }

        /// <summary>
        /// Overload for a command the caller built, for example one carrying extra data. Any Sender
        /// already on it is overwritten, and a null command throws at the assignment before
        /// anything is published.
        /// </summary>
        public virtual void ExecuteAddLove(AddLoveCommand command)
        {
            command.Sender = AFullingShot;
            AFullingShot.AddLove.OnNext(command);

        }


    }
}
