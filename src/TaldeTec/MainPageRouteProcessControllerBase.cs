/*
 * Base controller that tracks MainPageRouteProcessViewModel instances in an injected manager.
 * Initialize casts each new view model and hands it to InitializeMainPageRouteProcess, which adds
 * it to the manager, and DisposingViewModel removes it again. New view models get a random GUID as
 * their identifier, and CreateEmpty binds a bare instance to the controller's EventAggregator.
 * Subclasses that override InitializeMainPageRouteProcess must call the base version, or the view
 * model is never registered.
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
    /// Base class provides implmentation for the  Sub System Controller
    /// </summary>
    public class MainPageRouteProcessControllerBase : uFrame.MVVM.Controller
    {
	
		private IViewModelManager<MainPageRouteProcessViewModel> _MainPageRouteProcessViewModelManager;

		
		/// <summary>
		/// Resolved by the name "MainPageRouteProcess". The property stays null until injection, so
		/// every member that uses it fails before then.
		/// </summary>
		[uFrame.IOC.Inject("MainPageRouteProcess")]
		public IViewModelManager<MainPageRouteProcessViewModel> MainPageRouteProcessViewModelManager
		{
		    get {return _MainPageRouteProcessViewModelManager;}
		    set {_MainPageRouteProcessViewModelManager = value;}
		}


		public IEnumerable<MainPageRouteProcessViewModel> MainPageRouteProcessViewModels
		{
		    get
		    {
		        return MainPageRouteProcessViewModelManager.ViewModels;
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
		// The cast throws if a view model of another type reaches this controller.
		InitializeMainPageRouteProcess((MainPageRouteProcessViewModel)viewModel);
	}

		#region Create ViewModels
		
        public virtual MainPageRouteProcessViewModel CreateMainPageRouteProcess()
        {
            // Create receives a fresh GUID string as the identifier. The as cast yields null if
            // the created model is of another type.
            return Create(System.Guid.NewGuid().ToString()) as MainPageRouteProcessViewModel;
		}
		#endregion

		#region Base Create Method
		
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new MainPageRouteProcessViewModel(EventAggregator);
        }

		#endregion

		#region ViewModelInitializers
		
        public virtual void InitializeMainPageRouteProcess(MainPageRouteProcessViewModel viewModel)
        {
             

            MainPageRouteProcessViewModelManager.Add(viewModel);
        }

		#endregion


		#region ViewModelDisposers
				
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
				    // The as cast hands Remove a null for view models of other types.
				    MainPageRouteProcessViewModelManager.Remove(viewModel as MainPageRouteProcessViewModel);
    
		}
		#endregion



    }
}
