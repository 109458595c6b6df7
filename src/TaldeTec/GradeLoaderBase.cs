/*
 * Registers the grade feature's eight controllers with the DI container, each paired with a fresh
 * view-model manager for its view model. Every controller property can be injected. A value set
 * that way is kept; otherwise the getter builds the controller from the container on first read
 * and caches it. Load reads each property as it registers it, so that read both fixes which
 * instance becomes the registered controller and triggers the lazy creation.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class GradeLoaderBase : SystemLoader
    {
        /// <summary>
        /// The backing fields are null until a controller is injected or the property is first
        /// read.
        /// </summary>
        private UserGradeInfoController _UserGradeInfoController;

        private GradeRecordsController _GradeRecordsController;

        private GradeTaskItemController _GradeTaskItemController;

        private MyGradeGuiController _MyGradeGuiController;

        private UserGradeGuiController _UserGradeGuiController;

        private GradeTaskController _GradeTaskController;

        private UserSignController _UserSignController;

        private GradeStoreController _GradeStoreController;

        [Inject]
        public virtual MyGradeGuiController MyGradeGuiController
        {
            // The ?? returns the cached or injected controller. Only when the field is null does
            // it call Container.CreateInstance and store the result, so later reads get the same
            // object. If CreateInstance returned another type, the as cast yields null and the
            // next read tries again.
            get { return _MyGradeGuiController ?? (_MyGradeGuiController = Container.CreateInstance(typeof(MyGradeGuiController)) as MyGradeGuiController); }
            // Load registers whatever instance the property holds at that moment, so a later set
            // changes only this field, not the registration.
            set { _MyGradeGuiController = value; }
        }

        [Inject]
        public virtual UserGradeGuiController UserGradeGuiController
        {
            // The same lazy, cache-once getter applies; this one builds UserGradeGuiController.
            get { return _UserGradeGuiController ?? (_UserGradeGuiController = Container.CreateInstance(typeof(UserGradeGuiController)) as UserGradeGuiController); }
            set { _UserGradeGuiController = value; }
        }

        [Inject]
        public virtual GradeTaskController GradeTaskController
        {
            get { return _GradeTaskController ?? (_GradeTaskController = Container.CreateInstance(typeof(GradeTaskController)) as GradeTaskController); }
            set { _GradeTaskController = value; }
        }

        [Inject]
        public virtual UserSignController UserSignController
        {
            get { return _UserSignController ?? (_UserSignController = Container.CreateInstance(typeof(UserSignController)) as UserSignController); }
            set { _UserSignController = value; }
        }

        [Inject]
        public virtual GradeStoreController GradeStoreController
        {
            // The same lazy getter, for GradeStoreController, which is registered last in Load.
            get { return _GradeStoreController ?? (_GradeStoreController = Container.CreateInstance(typeof(GradeStoreController)) as GradeStoreController); }
            set { _GradeStoreController = value; }
        }

        [Inject]
        public virtual UserGradeInfoController UserGradeInfoController
        {
            get { return _UserGradeInfoController ?? (_UserGradeInfoController = Container.CreateInstance(typeof(UserGradeInfoController)) as UserGradeInfoController); }
            set { _UserGradeInfoController = value; }
        }

        [Inject]
        public virtual GradeRecordsController GradeRecordsController
        {
            // Same pattern for GradeRecordsController.
            get { return _GradeRecordsController ?? (_GradeRecordsController = Container.CreateInstance(typeof(GradeRecordsController)) as GradeRecordsController); }
            set { _GradeRecordsController = value; }
        }

        [Inject]
        public virtual GradeTaskItemController GradeTaskItemController
        {
            get { return _GradeTaskItemController ?? (_GradeTaskItemController = Container.CreateInstance(typeof(GradeTaskItemController)) as GradeTaskItemController); }
            set { _GradeTaskItemController = value; }
        }

        /// <summary>
        /// Each view-model manager is registered before its controller, whose injected manager resolves then.
        /// </summary>
        public override void Load()
        {
            // Example: if nothing injected UserGradeInfoController, reading it on the next line
            // calls CreateInstance. The new controller's manager then resolves to the one
            // registered here, and that same instance is what gets registered.
            Container.RegisterViewModelManager<UserGradeInfoViewModel>(new ViewModelManager<UserGradeInfoViewModel>());
            // The argument is the property, not the field; reading it is what creates the
            // controller when injection left it null.
            Container.RegisterController<UserGradeInfoController>(UserGradeInfoController);
            Container.RegisterViewModelManager<GradeRecordsViewModel>(new ViewModelManager<GradeRecordsViewModel>());
            Container.RegisterController<GradeRecordsController>(GradeRecordsController);
            Container.RegisterViewModelManager<GradeTaskItemViewModel>(new ViewModelManager<GradeTaskItemViewModel>());
            Container.RegisterController<GradeTaskItemController>(GradeTaskItemController);
            // The registration order here differs from the declaration order above. Only the
            // manager-before-controller order within each pair matters.
            Container.RegisterViewModelManager<MyGradeGuiViewModel>(new ViewModelManager<MyGradeGuiViewModel>());
            Container.RegisterController<MyGradeGuiController>(MyGradeGuiController);
            Container.RegisterViewModelManager<UserGradeGuiViewModel>(new ViewModelManager<UserGradeGuiViewModel>());
            Container.RegisterController<UserGradeGuiController>(UserGradeGuiController);
            Container.RegisterViewModelManager<GradeTaskViewModel>(new ViewModelManager<GradeTaskViewModel>());
            Container.RegisterController<GradeTaskController>(GradeTaskController);
            Container.RegisterViewModelManager<UserSignViewModel>(new ViewModelManager<UserSignViewModel>());
            Container.RegisterController<UserSignController>(UserSignController);
            // A new grade view model needs its own manager line placed before its controller line,
            // and a field and property like those above.
            Container.RegisterViewModelManager<GradeStoreViewModel>(new ViewModelManager<GradeStoreViewModel>());
            Container.RegisterController<GradeStoreController>(GradeStoreController);
        }
    }
}
