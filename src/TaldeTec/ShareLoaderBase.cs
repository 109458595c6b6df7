/*
 * On load, registers the ShareMain view-model manager with the container and then the ShareMain
 * controller.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class ShareLoaderBase : SystemLoader
    {
        /// <summary>
        /// Created through the container the first time it is read, unless injection or the setter
        /// has already filled it.
        /// </summary>
        private ShareMainController _ShareMainController;

        [Inject]
        public virtual ShareMainController ShareMainController
        {
            get { return _ShareMainController ?? (_ShareMainController = Container.CreateInstance(typeof(ShareMainController)) as ShareMainController); }
            set { _ShareMainController = value; }
        }

        /// <summary>
        /// Each view-model manager is registered before its controller, whose injected manager resolves then.
        /// </summary>
        public override void Load()
        {
            Container.RegisterViewModelManager<ShareMainViewModel>(new ViewModelManager<ShareMainViewModel>());
            Container.RegisterController<ShareMainController>(ShareMainController);
        }
    }
}
