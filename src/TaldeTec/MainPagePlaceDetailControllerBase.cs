namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    
    public partial class MainPagePlaceDetailControllerBase : uFrame.MVVM.Controller
    {
        
        private IViewModelManager<MainPagePlaceDetailViewModel> _MainPagePlaceDetailViewModelManager;
        
        /// <summary>
        /// This is the default collection of MainPagePlaceDetail view models.
        /// </summary>
        [Inject("MainPagePlaceDetail")]
        public IViewModelManager<MainPagePlaceDetailViewModel> MainPagePlaceDetailViewModelManager
        {
            get
            {
                return this._MainPagePlaceDetailViewModelManager;
            }
            set
            {
                this._MainPagePlaceDetailViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<MainPagePlaceDetailViewModel> MainPagePlaceDetailViewModels
        {
            get
            {
                return MainPagePlaceDetailViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // base runs before the command route and manager registration below.
            base.Initialize(viewModel);
            this.InitializeMainPagePlaceDetail(((MainPagePlaceDetailViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Create the view model.
        /// </summary>
        /// <returns>The view model.</returns>
        public virtual MainPagePlaceDetailViewModel CreateMainPagePlaceDetail()
        {
            // A new GUID per call gives each created view model a distinct identifier.
            return ((MainPagePlaceDetailViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            // Built with the controller's EventAggregator.
            return new MainPagePlaceDetailViewModel(EventAggregator);
        }
        
        /// <summary>
        /// This will initialize the MainPagePlaceDetail.  You would do things like create
        /// commands on the view model and create a route e.g. OnCommand(viewModel.MyCommand,
        /// (command) => {
        /// })
        /// </summary>
        /// <param name="viewModel">The MainPagePlaceDetail to initialize</param>
        public virtual void InitializeMainPagePlaceDetail(MainPagePlaceDetailViewModel viewModel)
        {
            // Routes RefreshPlaceList through RefreshPlaceListHandler. Registering in the manager
            // makes the model show up in MainPagePlaceDetailViewModels.
            viewModel.RefreshPlaceList.Action = new Action<TaldeTec.RefreshPlaceListCommand>(this.RefreshPlaceListHandler);
            this.MainPagePlaceDetailViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// We override this so we can remove the MainPagePlaceDetail from our manager
        /// </summary>
        /// <param name="viewModel"></param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal keeps the manager from holding disposed view models.
            this.MainPagePlaceDetailViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty default, meant to be overridden with the refresh behaviour.
        /// </summary>
        public virtual void RefreshPlaceList(TaldeTec.MainPagePlaceDetailViewModel viewModel)
        {
        }
        
        public virtual void RefreshPlaceListHandler(RefreshPlaceListCommand command)
        {
            // The "as" cast yields null when Sender is not a MainPagePlaceDetailViewModel, and
            // RefreshPlaceList then receives null.
            this.RefreshPlaceList((command.Sender as TaldeTec.MainPagePlaceDetailViewModel));
        }
    }
}
