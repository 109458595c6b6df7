/*
 * Registers the award system's ten view-model managers and ten controllers in the container when
 * the loader runs. Each controller property caches one instance in its backing field: an injected
 * or assigned value wins, and otherwise the first get asks the container to create one. Load reads
 * each property right after registering the matching manager, so a controller not supplied earlier
 * is created at that moment.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class AwardLoaderBase : SystemLoader
    {
        /// <summary>
        /// Backing fields stay null until a setter, injection or the first get fills them; the
        /// getters return whatever is stored here.
        /// </summary>
        private AwardController _AwardController;

        private AwardParameterController _AwardParameterController;

        private AwardKnapsackGuiController _AwardKnapsackGuiController;

        private BoxItemObjController _BoxItemObjController;

        private MyAwardController _MyAwardController;

        private MyAwardItemController _MyAwardItemController;

        private TradeRecordController _TradeRecordController;

        private TradeRecordItemController _TradeRecordItemController;

        private ExchangeAwardController _ExchangeAwardController;

        private AwardDetailController _AwardDetailController;

        /// <summary>
        /// With [Inject], the container can set this property when it injects into the loader; the
        /// getter then returns that instance and skips creation.
        /// </summary>
        [Inject]
        public virtual AwardDetailController AwardDetailController
        {
            // When the field is null, CreateInstance builds an AwardDetailController and the
            // assignment caches it, so every later get returns that same object. If the created
            // object were of another type, as would yield null, nothing would be cached and the
            // next get would create again.
            get { return _AwardDetailController ?? (_AwardDetailController = Container.CreateInstance(typeof(AwardDetailController)) as AwardDetailController); }
            // Assigning null clears the cache, and the next get creates a fresh controller.
            set { _AwardDetailController = value; }
        }

        [Inject]
        public virtual AwardController AwardController
        {
            // Same cache-or-create pattern as AwardDetailController; all ten properties differ
            // only in the controller type.
            get { return _AwardController ?? (_AwardController = Container.CreateInstance(typeof(AwardController)) as AwardController); }
            set { _AwardController = value; }
        }

        [Inject]
        public virtual AwardParameterController AwardParameterController
        {
            get { return _AwardParameterController ?? (_AwardParameterController = Container.CreateInstance(typeof(AwardParameterController)) as AwardParameterController); }
            set { _AwardParameterController = value; }
        }

        [Inject]
        public virtual AwardKnapsackGuiController AwardKnapsackGuiController
        {
            get { return _AwardKnapsackGuiController ?? (_AwardKnapsackGuiController = Container.CreateInstance(typeof(AwardKnapsackGuiController)) as AwardKnapsackGuiController); }
            set { _AwardKnapsackGuiController = value; }
        }

        [Inject]
        public virtual BoxItemObjController BoxItemObjController
        {
            get { return _BoxItemObjController ?? (_BoxItemObjController = Container.CreateInstance(typeof(BoxItemObjController)) as BoxItemObjController); }
            set { _BoxItemObjController = value; }
        }

        [Inject]
        public virtual MyAwardController MyAwardController
        {
            get { return _MyAwardController ?? (_MyAwardController = Container.CreateInstance(typeof(MyAwardController)) as MyAwardController); }
            set { _MyAwardController = value; }
        }

        [Inject]
        public virtual MyAwardItemController MyAwardItemController
        {
            get { return _MyAwardItemController ?? (_MyAwardItemController = Container.CreateInstance(typeof(MyAwardItemController)) as MyAwardItemController); }
            set { _MyAwardItemController = value; }
        }

        [Inject]
        public virtual TradeRecordController TradeRecordController
        {
            get { return _TradeRecordController ?? (_TradeRecordController = Container.CreateInstance(typeof(TradeRecordController)) as TradeRecordController); }
            set { _TradeRecordController = value; }
        }

        [Inject]
        public virtual TradeRecordItemController TradeRecordItemController
        {
            get { return _TradeRecordItemController ?? (_TradeRecordItemController = Container.CreateInstance(typeof(TradeRecordItemController)) as TradeRecordItemController); }
            set { _TradeRecordItemController = value; }
        }

        [Inject]
        public virtual ExchangeAwardController ExchangeAwardController
        {
            get { return _ExchangeAwardController ?? (_ExchangeAwardController = Container.CreateInstance(typeof(ExchangeAwardController)) as ExchangeAwardController); }
            set { _ExchangeAwardController = value; }
        }

        /// <summary>
        /// Each view-model manager is registered before its controller, whose injected manager resolves then.
        /// </summary>
        public override void Load()
        {
            // Each call passes a new ViewModelManager, so every view-model type gets its own
            // manager instance, separate from the other nine.
            Container.RegisterViewModelManager<AwardViewModel>(new ViewModelManager<AwardViewModel>());
            // Reading AwardController here may create the controller, so creation happens after
            // its manager is registered but before the remaining pairs.
            Container.RegisterController<AwardController>(AwardController);
            Container.RegisterViewModelManager<AwardParameterViewModel>(new ViewModelManager<AwardParameterViewModel>());
            Container.RegisterController<AwardParameterController>(AwardParameterController);
            Container.RegisterViewModelManager<AwardKnapsackGuiViewModel>(new ViewModelManager<AwardKnapsackGuiViewModel>());
            Container.RegisterController<AwardKnapsackGuiController>(AwardKnapsackGuiController);
            Container.RegisterViewModelManager<BoxItemObjViewModel>(new ViewModelManager<BoxItemObjViewModel>());
            Container.RegisterController<BoxItemObjController>(BoxItemObjController);
            Container.RegisterViewModelManager<MyAwardViewModel>(new ViewModelManager<MyAwardViewModel>());
            Container.RegisterController<MyAwardController>(MyAwardController);
            Container.RegisterViewModelManager<MyAwardItemViewModel>(new ViewModelManager<MyAwardItemViewModel>());
            Container.RegisterController<MyAwardItemController>(MyAwardItemController);
            Container.RegisterViewModelManager<TradeRecordViewModel>(new ViewModelManager<TradeRecordViewModel>());
            Container.RegisterController<TradeRecordController>(TradeRecordController);
            Container.RegisterViewModelManager<TradeRecordItemViewModel>(new ViewModelManager<TradeRecordItemViewModel>());
            Container.RegisterController<TradeRecordItemController>(TradeRecordItemController);
            Container.RegisterViewModelManager<ExchangeAwardViewModel>(new ViewModelManager<ExchangeAwardViewModel>());
            Container.RegisterController<ExchangeAwardController>(ExchangeAwardController);
            // AwardDetail is declared first among the properties yet registered last; only the
            // order of the calls in Load counts, not the order of the declarations.
            Container.RegisterViewModelManager<AwardDetailViewModel>(new ViewModelManager<AwardDetailViewModel>());
            Container.RegisterController<AwardDetailController>(AwardDetailController);
        }
    }
}
