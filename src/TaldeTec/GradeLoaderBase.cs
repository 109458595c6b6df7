namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class GradeLoaderBase : SystemLoader
    {
        private UserGradeInfoController _UserGradeInfoController;

        private GradeRecordsController _GradeRecordsController;

        private GradeTaskItemController _GradeTaskItemController;

        [Inject]
        public virtual UserGradeInfoController UserGradeInfoController
        {
            get { return _UserGradeInfoController ?? (_UserGradeInfoController = Container.CreateInstance(typeof(UserGradeInfoController)) as UserGradeInfoController); }
            set { _UserGradeInfoController = value; }
        }

        [Inject]
        public virtual GradeRecordsController GradeRecordsController
        {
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
            Container.RegisterViewModelManager<UserGradeInfoViewModel>(new ViewModelManager<UserGradeInfoViewModel>());
            Container.RegisterController<UserGradeInfoController>(UserGradeInfoController);
            Container.RegisterViewModelManager<GradeRecordsViewModel>(new ViewModelManager<GradeRecordsViewModel>());
            Container.RegisterController<GradeRecordsController>(GradeRecordsController);
            Container.RegisterViewModelManager<GradeTaskItemViewModel>(new ViewModelManager<GradeTaskItemViewModel>());
            Container.RegisterController<GradeTaskItemController>(GradeTaskItemController);
        }
    }
}
