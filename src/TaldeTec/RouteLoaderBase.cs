/*
 * Registers eight view model types with the uFrame container, each paired with a controller. Every
 * controller property is marked [Inject] and falls back to Container.CreateInstance when nothing
 * has been assigned. Because of that fallback, Load can read the properties whether or not
 * injection has run. Load pairs each view model type with a new ViewModelManager and then
 * registers the matching controller, in a fixed order. RouteLoader overrides Load and calls this
 * base version before adding its services.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
namespace TaldeTec
{
    public class RouteLoaderBase : SystemLoader
    {
        /// <summary>
        /// Backing fields for the controller properties. A null field means no controller has been
        /// injected or created yet, and the getter treats that as the cue to build one.
        /// </summary>
        private RouteDetailController _RouteDetailController;
        private RecommendPlaceController _RecommendPlaceController;
        private ExploreListController _ExploreListController;
        private RouteElementController _RouteElementController;
        private RouteItemController _RouteItemController;
        private ExploreItemController _ExploreItemController;
        private CommentItemController _CommentItemController;
        private RouteCommentController _RouteCommentController;
        /// <summary>
        /// The container may set this property through [Inject]. If it does, the getter returns
        /// that instance instead of creating its own.
        /// </summary>
        [Inject]
        public virtual RouteDetailController RouteDetailController
        {
            get
            {
                // On the first read with no assigned controller, the getter builds one, and later
                // reads reuse it. As a result, Load and any other caller share one instance per
                // loader.
                if (this._RouteDetailController == null)
                {
                    // The as-cast yields null instead of throwing if CreateInstance returns
                    // another type. The field then stays null, and the next read tries to create
                    // the controller again.
                    this._RouteDetailController = this.Container.CreateInstance(typeof(RouteDetailController), null) as RouteDetailController;
                }
                return this._RouteDetailController;
            }
            // Assigning null clears the cached controller, so the next get creates a fresh one.
            set
            {
                this._RouteDetailController = value;
            }
        }
        /// <summary>
        /// This property and the six below follow the same lazy pattern as RouteDetailController
        /// and differ only in controller type.
        /// </summary>
        [Inject]
        public virtual RecommendPlaceController RecommendPlaceController
        {
            get
            {
                if (this._RecommendPlaceController == null)
                {
                    this._RecommendPlaceController = this.Container.CreateInstance(typeof(RecommendPlaceController), null) as RecommendPlaceController;
                }
                return this._RecommendPlaceController;
            }
            set
            {
                this._RecommendPlaceController = value;
            }
        }
        [Inject]
        public virtual ExploreListController ExploreListController
        {
            get
            {
                if (this._ExploreListController == null)
                {
                    this._ExploreListController = this.Container.CreateInstance(typeof(ExploreListController), null) as ExploreListController;
                }
                return this._ExploreListController;
            }
            set
            {
                this._ExploreListController = value;
            }
        }
        [Inject]
        public virtual RouteElementController RouteElementController
        {
            get
            {
                if (this._RouteElementController == null)
                {
                    this._RouteElementController = this.Container.CreateInstance(typeof(RouteElementController), null) as RouteElementController;
                }
                return this._RouteElementController;
            }
            set
            {
                this._RouteElementController = value;
            }
        }
        [Inject]
        public virtual RouteItemController RouteItemController
        {
            get
            {
                if (this._RouteItemController == null)
                {
                    this._RouteItemController = this.Container.CreateInstance(typeof(RouteItemController), null) as RouteItemController;
                }
                return this._RouteItemController;
            }
            set
            {
                this._RouteItemController = value;
            }
        }
        [Inject]
        public virtual ExploreItemController ExploreItemController
        {
            get
            {
                if (this._ExploreItemController == null)
                {
                    this._ExploreItemController = this.Container.CreateInstance(typeof(ExploreItemController), null) as ExploreItemController;
                }
                return this._ExploreItemController;
            }
            set
            {
                this._ExploreItemController = value;
            }
        }
        [Inject]
        public virtual CommentItemController CommentItemController
        {
            get
            {
                if (this._CommentItemController == null)
                {
                    this._CommentItemController = this.Container.CreateInstance(typeof(CommentItemController), null) as CommentItemController;
                }
                return this._CommentItemController;
            }
            set
            {
                this._CommentItemController = value;
            }
        }
        [Inject]
        public virtual RouteCommentController RouteCommentController
        {
            get
            {
                if (this._RouteCommentController == null)
                {
                    this._RouteCommentController = this.Container.CreateInstance(typeof(RouteCommentController), null) as RouteCommentController;
                }
                return this._RouteCommentController;
            }
            set
            {
                this._RouteCommentController = value;
            }
        }
        /// <summary>
        /// Reading each controller property here triggers lazy creation when injection has not
        /// supplied one. So each registration receives a controller instance unless the as-cast
        /// produced null.
        /// </summary>
        public override void Load()
        {
            // Each view model type gets its own ViewModelManager, registered just before the
            // controller for that type. The eight pairs run in the same order as the properties
            // are declared.
            this.Container.RegisterViewModelManager<RouteDetailViewModel>(new ViewModelManager<RouteDetailViewModel>());
            this.Container.RegisterController(this.RouteDetailController);
            this.Container.RegisterViewModelManager<RecommendPlaceViewModel>(new ViewModelManager<RecommendPlaceViewModel>());
            this.Container.RegisterController(this.RecommendPlaceController);
            this.Container.RegisterViewModelManager<ExploreListViewModel>(new ViewModelManager<ExploreListViewModel>());
            this.Container.RegisterController(this.ExploreListController);
            this.Container.RegisterViewModelManager<RouteElementViewModel>(new ViewModelManager<RouteElementViewModel>());
            this.Container.RegisterController(this.RouteElementController);
            this.Container.RegisterViewModelManager<RouteItemViewModel>(new ViewModelManager<RouteItemViewModel>());
            this.Container.RegisterController(this.RouteItemController);
            this.Container.RegisterViewModelManager<ExploreItemViewModel>(new ViewModelManager<ExploreItemViewModel>());
            this.Container.RegisterController(this.ExploreItemController);
            this.Container.RegisterViewModelManager<CommentItemViewModel>(new ViewModelManager<CommentItemViewModel>());
            this.Container.RegisterController(this.CommentItemController);
            this.Container.RegisterViewModelManager<RouteCommentViewModel>(new ViewModelManager<RouteCommentViewModel>());
            // RouteCommentController is registered last. RouteLoader adds its services only after
            // this whole method returns.
            this.Container.RegisterController(this.RouteCommentController);
        }
    }
}
