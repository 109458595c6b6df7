/*
 * Base controller for MainpageViewModel. Initialize passes each new view model to
 * InitializeMainpage, which binds its Locate, ARLocate and VirtualLoc commands to handler methods
 * and then adds it to the injected manager; DisposingViewModel removes it. When a command runs,
 * its handler casts the command's Sender to MainpageViewModel and calls the matching virtual
 * executer. The executers are empty here, so subclasses supply the behavior. New view models get a
 * GUID identifier and the controller's EventAggregator.
 */
using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;




namespace TaldeTec
{
	/// <summary>
    /// Base class provides implmentation for the Main Screen Sub System Controller
    /// </summary>
    public class MainpageControllerBase : uFrame.MVVM.Controller
    {
	
		private IViewModelManager<MainpageViewModel> _MainpageViewModelManager;

		
		/// <summary>
		/// Resolved by the name "Mainpage" and null until injection.
		/// </summary>
		[uFrame.IOC.Inject("Mainpage")]
		public IViewModelManager<MainpageViewModel> MainpageViewModelManager
		{
		    get {return _MainpageViewModelManager;}
		    set {_MainpageViewModelManager = value;}
		}


		public IEnumerable<MainpageViewModel> MainpageViewModels
		{
		    get
		    {
		        return MainpageViewModelManager.ViewModels;
		    }
		}
	
        public override void Setup ()
        {
            base.Setup();
	
		}	

/// <summary>
	/// Called when a View Model has been created.  It initializes each type of ViewModel
	/// </summary>
	/// <param name="viewModel">The viewmodel, as an interface because we are a base class.</param>
	public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
	{

	    base.Initialize(viewModel);
		// The cast throws for any view model that is not a MainpageViewModel.
		InitializeMainpage((MainpageViewModel)viewModel);
	}

		#region Create ViewModels
		
        public virtual MainpageViewModel CreateMainpage()
        {
            return Create(System.Guid.NewGuid().ToString()) as MainpageViewModel;
		}
		#endregion

		#region Base Create Method
		
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new MainpageViewModel(EventAggregator);
        }

		#endregion

		#region ViewModelInitializers
		
        public virtual void InitializeMainpage(MainpageViewModel viewModel)
        {
             

			// Commands
            viewModel.Locate.Action = LocateHandler;

            viewModel.ARLocate.Action = ARLocateHandler;

            viewModel.VirtualLoc.Action = VirtualLocHandler;

            // Registration comes after the command actions are set, so every managed view model
            // already has its handlers bound.
            MainpageViewModelManager.Add(viewModel);
        }

		#endregion


		#region ViewModelDisposers
				
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
				    MainpageViewModelManager.Remove(viewModel as MainpageViewModel);
    
		}
		#endregion


		#region Command Executers
		
        /// <summary>
        /// Empty hooks; MainpageController overrides all three.
        /// </summary>
        public virtual void Locate(MainpageViewModel viewModel) {  }

        public virtual void ARLocate(MainpageViewModel viewModel) {  }

        public virtual void VirtualLoc(MainpageViewModel viewModel) {  }


		#endregion


		#region Command Handlers
		
        public virtual void LocateHandler(LocateCommand command)
        {
            // Sender is cast with as, so a sender of another type reaches Locate as null.
            Locate(command.Sender as MainpageViewModel);
        }       

        public virtual void ARLocateHandler(ARLocateCommand command)
        {
            // Same pattern as LocateHandler, forwarding to ARLocate.
            ARLocate(command.Sender as MainpageViewModel);
        }       

        public virtual void VirtualLocHandler(VirtualLocCommand command)
        {
            VirtualLoc(command.Sender as MainpageViewModel);
        }       

		

		#endregion



    }
}
