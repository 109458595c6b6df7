/*
 * Keeps a MainPagePlaceDetailViewModel and its Unity view in step. Three inspector values seed the
 * model on initialization. Bind then links the model's MainPagePlaceItems collection to child
 * views under a parent Transform, SliderValue to a change hook, PlaceCnt and Process to Text
 * components, and RefreshPlaceList to a command hook, each gated by a _Bind flag.
 * DrawPlaceListItem and PlaceProcess are components taken from the same GameObject on first use.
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


    public class MainPagePlaceDetailViewBase : ViewBase
    {

        /// <summary>
        /// Cached component reference. If it is left unassigned in the inspector, the
        /// DrawPlaceListItem property fills it on first access.
        /// </summary>
        [SerializeField()]
        private DrawPlaceListItem _DrawPlaceListItem;

        [SerializeField()]
        private PlaceProcess _PlaceProcess;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _PlaceCnt;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public float _SliderValue;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector]
       public string _Process;

        [UFGroup("MainPagePlaceItems")]
        [FormerlySerializedAs("_MainPagePlaceItemsparent")]
        [SerializeField()]
        [HideInInspector]
        protected Transform _MainPagePlaceItemsParent;

        [UFGroup("MainPagePlaceItems")]
        [FormerlySerializedAs("_MainPagePlaceItemsviewFirst")]
        [SerializeField()]
        [HideInInspector]
        protected bool _MainPagePlaceItemsViewFirst;

        [UFGroup("PlaceCnt")]
        [FormerlySerializedAs("_PlaceCntinput")]
        [SerializeField()]
        [HideInInspector]
        protected Text _PlaceCntInput;

        [UFGroup("SliderValue")]
        [FormerlySerializedAs("_SliderValueonlyWhenChanged")]
        [SerializeField()]
        [HideInInspector]
        protected bool _SliderValueOnlyWhenChanged;

        [UFGroup("Process")]
        [FormerlySerializedAs("_Processinput")]
        [SerializeField()]
        [HideInInspector]
        protected Text _ProcessInput;

        [UFToggleGroup("MainPagePlaceItems")]
        [HideInInspector]
        public bool _BindMainPagePlaceItems = true;

        [UFToggleGroup("PlaceCnt")]
        [HideInInspector]
        public bool _BindPlaceCnt = true;

        [UFToggleGroup("SliderValue")]
        [HideInInspector]
        public bool _BindSliderValue = true;

        [UFToggleGroup("RefreshPlaceList")]
        [HideInInspector]
        public bool _BindRefreshPlaceList = true;

        [UFToggleGroup("Process")]
        [HideInInspector]
        public bool _BindProcess = true;

        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(MainPagePlaceDetailViewModel);
            }
        }
        
        public MainPagePlaceDetailViewModel MainPagePlaceDetail
        {
            get
            {
                return ((MainPagePlaceDetailViewModel)(ViewModelObject));
            }
        }

        public virtual DrawPlaceListItem DrawPlaceListItem
        {
            get
            {
                // Returns the serialized reference when it is set. Otherwise it asks
                // ViewBindings.EnsureComponent for one on this GameObject and stores it, so later
                // calls reuse it. PlaceProcess below follows the same pattern.
                return _DrawPlaceListItem ?? (_DrawPlaceListItem = ViewBindings.EnsureComponent<DrawPlaceListItem>(this.gameObject));
            }
        }

        public virtual PlaceProcess PlaceProcess
        {
            get
            {
                return _PlaceProcess ?? (_PlaceProcess = ViewBindings.EnsureComponent<PlaceProcess>(this.gameObject));
            }
        }
        

        /// <summary>
        /// Copies the three serialized start values into a new model after base initialization. The
        /// cast throws if the model is not a MainPagePlaceDetailViewModel.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            MainPagePlaceDetailViewModel viewModel = ((MainPagePlaceDetailViewModel)model);
             viewModel.PlaceCnt = this._PlaceCnt;
             viewModel.SliderValue = this._SliderValue;
             viewModel.Process = this._Process;
		
        }
        
        public override void Bind()
        {
            base.Bind();
            if (_BindMainPagePlaceItems)
            {
                // Mirrors the model's item collection as views. MainPagePlaceItemsCreateView
                // builds each view, and the Added and Removed hooks receive the views.
                // _MainPagePlaceItemsParent and _MainPagePlaceItemsViewFirst are passed through as
                // the container and the framework's view-first flag.
                this.BindToViewCollection<MainPagePlaceItemViewModel>(MainPagePlaceDetail.MainPagePlaceItems, MainPagePlaceItemsCreateView, MainPagePlaceItemsAdded, MainPagePlaceItemsRemoved, this._MainPagePlaceItemsParent, this._MainPagePlaceItemsViewFirst);
            }
			if (_BindSliderValue)
            {
                this.BindProperty<float>(MainPagePlaceDetail.SliderValueProperty, SliderValueChanged, _SliderValueOnlyWhenChanged );
            }
			if (_BindRefreshPlaceList)
            {
                this.BindCommandExecuted(MainPagePlaceDetail.RefreshPlaceList, RefreshPlaceListExecuted);
            }
			if (_BindPlaceCnt)
            {
                this.BindTextToProperty(_PlaceCntInput, MainPagePlaceDetail.PlaceCntProperty);
            }
			if (_BindProcess)
            {
                this.BindTextToProperty(_ProcessInput, MainPagePlaceDetail.ProcessProperty);
            }
        }

        /// <summary>
        /// Default factory for item views: the framework instantiates a view for the given item
        /// model. A derived view can override this to build something else.
        /// </summary>
        public virtual ViewBase MainPagePlaceItemsCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
		
        /// <summary>
        /// Empty hook run for each item view the collection binding adds. Removal has a matching
        /// hook below.
        /// </summary>
        public virtual void MainPagePlaceItemsAdded(ViewBase view)
        {
        }
		
        public virtual void MainPagePlaceItemsRemoved(ViewBase view)
        {
        }
		
        public virtual void SliderValueChanged(float arg1)
        {
        }

        /// <summary>
        /// Empty hook registered in Bind for the RefreshPlaceList command. A derived view overrides
        /// it to react when that command is executed.
        /// </summary>
        public virtual void RefreshPlaceListExecuted(RefreshPlaceListCommand command)
        {
        }

        /// <summary>
        /// Publishes a new RefreshPlaceListCommand with the current model as Sender. This throws
        /// NullReferenceException if no model is attached.
        /// </summary>
        public virtual void ExecuteRefreshPlaceList()
        {
            MainPagePlaceDetail.RefreshPlaceList.OnNext(new RefreshPlaceListCommand(){Sender = MainPagePlaceDetail,});
        }

        /// <summary>
        /// Overload for a command the caller built. Its Sender is replaced, and a null command
        /// throws before anything is published.
        /// </summary>
        public virtual void ExecuteRefreshPlaceList(RefreshPlaceListCommand command)
        {
            command.Sender = MainPagePlaceDetail;
            MainPagePlaceDetail.RefreshPlaceList.OnNext(command);
        }
    }
}
