/*
 * Registers the scenic-area GUI's view models and controllers with the uFrame container: four
 * view-model types, each with a fresh ViewModelManager and the controller from its property. The
 * controller properties can be set by injection; otherwise they build their controller on demand.
 * ScenicAreaLoader extends Load to add a service after these registrations.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class ScenicAreaLoaderBase : SystemLoader
    {
        /// <summary>
        /// Backing fields hold either the injected controller or the lazily created one, so every
        /// read returns the same instance.
        /// </summary>
        private ScenicAreaGuiController _ScenicAreaGuiController;

        private ScenicAtlasGuiController _ScenicAtlasGuiController;

        private AtlasDetailGuiController _AtlasDetailGuiController;

        private AtlasItemController _AtlasItemController;

        /// <summary>
        /// When injection has set nothing, the first read creates the controller through the
        /// container; Load reads the property to register it.
        /// </summary>
        [Inject]
        public virtual ScenicAreaGuiController ScenicAreaGuiController
        {
            // The ??= pattern creates the controller only on the first read and stores it in the
            // field for later reads.
            get { return _ScenicAreaGuiController ?? (_ScenicAreaGuiController = Container.CreateInstance(typeof(ScenicAreaGuiController)) as ScenicAreaGuiController); }
            set { _ScenicAreaGuiController = value; }
        }

        [Inject]
        public virtual ScenicAtlasGuiController ScenicAtlasGuiController
        {
            get { return _ScenicAtlasGuiController ?? (_ScenicAtlasGuiController = Container.CreateInstance(typeof(ScenicAtlasGuiController)) as ScenicAtlasGuiController); }
            set { _ScenicAtlasGuiController = value; }
        }

        [Inject]
        public virtual AtlasDetailGuiController AtlasDetailGuiController
        {
            get { return _AtlasDetailGuiController ?? (_AtlasDetailGuiController = Container.CreateInstance(typeof(AtlasDetailGuiController)) as AtlasDetailGuiController); }
            set { _AtlasDetailGuiController = value; }
        }

        [Inject]
        public virtual AtlasItemController AtlasItemController
        {
            get { return _AtlasItemController ?? (_AtlasItemController = Container.CreateInstance(typeof(AtlasItemController)) as AtlasItemController); }
            set { _AtlasItemController = value; }
        }

        /// <summary>
        /// Each view-model manager is registered before its controller, whose injected manager resolves then.
        /// </summary>
        public override void Load()
        {
            Container.RegisterViewModelManager<ScenicAreaGuiViewModel>(new ViewModelManager<ScenicAreaGuiViewModel>());
            Container.RegisterController<ScenicAreaGuiController>(ScenicAreaGuiController);
            Container.RegisterViewModelManager<ScenicAtlasGuiViewModel>(new ViewModelManager<ScenicAtlasGuiViewModel>());
            Container.RegisterController<ScenicAtlasGuiController>(ScenicAtlasGuiController);
            Container.RegisterViewModelManager<AtlasDetailGuiViewModel>(new ViewModelManager<AtlasDetailGuiViewModel>());
            Container.RegisterController<AtlasDetailGuiController>(AtlasDetailGuiController);
            Container.RegisterViewModelManager<AtlasItemViewModel>(new ViewModelManager<AtlasItemViewModel>());
            Container.RegisterController<AtlasItemController>(AtlasItemController);
        }
    }
}
