/*
 * Registers the place screens' view-model managers and controllers with the container. Each
 * controller comes from an injectable property. When nothing was injected, the property creates
 * one through the container on first read and caches it in its backing field. Load then registers
 * a new manager and that controller for each of the five view-model types, pair by pair.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class PlaceLoaderBase : SystemLoader
    {
        /// <summary>
        /// These backing fields stay null until injection, the setter or the first getter read
        /// fills them; the four below follow the same rule.
        /// </summary>
        private PlaceDetailInfoController _PlaceDetailInfoController;

        private PlaceCommentsInfoController _PlaceCommentsInfoController;

        private PlaceCommentsItemController _PlaceCommentsItemController;

        private PublicPlaceDetailInfoController _PublicPlaceDetailInfoController;

        private ClickPlaceController _ClickPlaceController;

        /// <summary>
        /// Injection or the setter wins over lazy creation, since ?? only creates when the field is
        /// null. The as cast leaves null if the created instance is not this controller type, and a
        /// null field means the next read tries again.
        /// </summary>
        [Inject]
        public virtual PlaceDetailInfoController PlaceDetailInfoController
        {
            get { return _PlaceDetailInfoController ?? (_PlaceDetailInfoController = Container.CreateInstance(typeof(PlaceDetailInfoController)) as PlaceDetailInfoController); }
            set { _PlaceDetailInfoController = value; }
        }

        [Inject]
        public virtual PlaceCommentsInfoController PlaceCommentsInfoController
        {
            get { return _PlaceCommentsInfoController ?? (_PlaceCommentsInfoController = Container.CreateInstance(typeof(PlaceCommentsInfoController)) as PlaceCommentsInfoController); }
            set { _PlaceCommentsInfoController = value; }
        }

        [Inject]
        public virtual PlaceCommentsItemController PlaceCommentsItemController
        {
            get { return _PlaceCommentsItemController ?? (_PlaceCommentsItemController = Container.CreateInstance(typeof(PlaceCommentsItemController)) as PlaceCommentsItemController); }
            set { _PlaceCommentsItemController = value; }
        }

        [Inject]
        public virtual PublicPlaceDetailInfoController PublicPlaceDetailInfoController
        {
            get { return _PublicPlaceDetailInfoController ?? (_PublicPlaceDetailInfoController = Container.CreateInstance(typeof(PublicPlaceDetailInfoController)) as PublicPlaceDetailInfoController); }
            set { _PublicPlaceDetailInfoController = value; }
        }

        [Inject]
        public virtual ClickPlaceController ClickPlaceController
        {
            get { return _ClickPlaceController ?? (_ClickPlaceController = Container.CreateInstance(typeof(ClickPlaceController)) as ClickPlaceController); }
            set { _ClickPlaceController = value; }
        }

        /// <summary>
        /// Each view-model manager is registered before its controller, whose injected manager resolves then.
        /// </summary>
        public override void Load()
        {
            // Each property is read once here, so any controller that was not injected is created
            // at this point, and that same cached instance is the one registered.
            Container.RegisterViewModelManager<PlaceDetailInfoViewModel>(new ViewModelManager<PlaceDetailInfoViewModel>());
            Container.RegisterController<PlaceDetailInfoController>(PlaceDetailInfoController);
            Container.RegisterViewModelManager<PlaceCommentsInfoViewModel>(new ViewModelManager<PlaceCommentsInfoViewModel>());
            Container.RegisterController<PlaceCommentsInfoController>(PlaceCommentsInfoController);
            Container.RegisterViewModelManager<PlaceCommentsItemViewModel>(new ViewModelManager<PlaceCommentsItemViewModel>());
            Container.RegisterController<PlaceCommentsItemController>(PlaceCommentsItemController);
            Container.RegisterViewModelManager<PublicPlaceDetailInfoViewModel>(new ViewModelManager<PublicPlaceDetailInfoViewModel>());
            Container.RegisterController<PublicPlaceDetailInfoController>(PublicPlaceDetailInfoController);
            Container.RegisterViewModelManager<ClickPlaceViewModel>(new ViewModelManager<ClickPlaceViewModel>());
            Container.RegisterController<ClickPlaceController>(ClickPlaceController);
        }
    }
}
