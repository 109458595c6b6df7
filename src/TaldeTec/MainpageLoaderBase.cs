/*
 * Registers the Mainpage system with the container at load time: one view model manager and one
 * controller for each of MainPageRouteProcessViewModel and MainpageViewModel. Each controller
 * property returns an instance set by injection if there is one. Otherwise it creates an instance
 * through the container on first read and caches it, so the instance registered by Load is the one
 * later reads return.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Commands;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;




namespace TaldeTec
{
    public class MainpageLoaderBase : SystemLoader 
    { 
    override public void Load()
        {
            // Controllers
            Container.RegisterViewModelManager<MainPageRouteProcessViewModel>(new ViewModelManager<MainPageRouteProcessViewModel>());
            // Reading the property here creates the controller if injection left it null.
            Container.RegisterController<MainPageRouteProcessController>(MainPageRouteProcessController);
            // Controllers
			Container.RegisterViewModelManager<MainpageViewModel>(new ViewModelManager<MainpageViewModel>());
			Container.RegisterController<MainpageController>(MainpageController);
    		
        }
	
		
		
	private  MainPageRouteProcessController _MainPageRouteProcessController;
		private  MainpageController _MainpageController;
		[uFrame.IOC.Inject]
		 public virtual MainPageRouteProcessController MainPageRouteProcessController
        {
            get
            {
                // Lazy creation: the first read builds the controller through the container, and
                // later reads return the cached instance.
                if (_MainPageRouteProcessController== null)
                    _MainPageRouteProcessController = Container.CreateInstance(typeof(MainPageRouteProcessController)) as MainPageRouteProcessController;
                return _MainPageRouteProcessController;
            }
            set { _MainPageRouteProcessController = value; }
        }
		[uFrame.IOC.Inject]
		 public virtual MainpageController MainpageController
        {
            get
            {
                if (_MainpageController== null)
                    _MainpageController = Container.CreateInstance(typeof(MainpageController)) as MainpageController;
                return _MainpageController;
            }
            set { _MainpageController = value; }
        }
	}
}
