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
    
    
    public partial class AFullingShotControllerBase : uFrame.MVVM.Controller
    {
        
        private IViewModelManager<AFullingShotViewModel> _AFullingShotViewModelManager;
        
        /// <summary>
        /// This is the default collection of AFullingShot view models.
        /// </summary>
        [Inject("AFullingShot")]
        public IViewModelManager<AFullingShotViewModel> AFullingShotViewModelManager
        {
            get
            {
                return this._AFullingShotViewModelManager;
            }
            set
            {
                this._AFullingShotViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<AFullingShotViewModel> AFullingShotViewModels
        {
            get
            {
                return AFullingShotViewModelManager.ViewModels;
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
            this.InitializeAFullingShot(((AFullingShotViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Create the view model.
        /// </summary>
        /// <returns>The view model.</returns>
        public virtual AFullingShotViewModel CreateAFullingShot()
        {
            // A new GUID per call gives each created view model a distinct identifier.
            return ((AFullingShotViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            // Built with the controller's EventAggregator.
            return new AFullingShotViewModel(EventAggregator);
        }
        
        /// <summary>
        /// This will initialize the AFullingShot.  You would do things like create
        /// commands on the view model and create a route e.g. OnCommand(viewModel.MyCommand,
        /// (command) => {
        /// })
        /// </summary>
        /// <param name="viewModel">The AFullingShot to initialize</param>
        public virtual void InitializeAFullingShot(AFullingShotViewModel viewModel)
        {
            // Routes AddLove through AddLoveHandler. Registering in the manager makes the model
            // show up in AFullingShotViewModels.
            viewModel.AddLove.Action = new Action<TaldeTec.AddLoveCommand>(this.AddLoveHandler);
            this.AFullingShotViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// We override this so we can remove the AFullingShot from our manager
        /// </summary>
        /// <param name="viewModel"></param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal keeps the manager from holding disposed view models.
            this.AFullingShotViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty default, meant to be overridden with the AddLove behaviour.
        /// </summary>
        public virtual void AddLove(TaldeTec.AFullingShotViewModel viewModel)
        {
        }
        
        public virtual void AddLoveHandler(AddLoveCommand command)
        {
            // The "as" cast yields null when Sender is not an AFullingShotViewModel, and AddLove
            // then receives null.
            this.AddLove((command.Sender as TaldeTec.AFullingShotViewModel));
        }
    }
}
