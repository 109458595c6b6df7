using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Factories;
using uFrame.MVVM;
using uFrame.MVVM.Factories;
using uFrame.MVVM.Services;
using uFrame.MVVM.Signals;
using uFrame.MVVM.ViewModels;
using UnityEngine;


namespace TaldeTec
{
	public class MessageCenterLoaderBase : uFrame.Kernel.SystemLoader
	{
		private NewMessageController _NewMessageController;

		/// <summary>
		/// NewMessageController is used to control NewMessageViewModels.  The primary use is
		/// to bind commands of added NewMessageViewModels to the controller.  This is automatically done if you call Controller.Initialize(VmBase)
		/// </summary>
		[Inject]
		public virtual NewMessageController NewMessageController
		{
			get
			{
			    if (_NewMessageController == null)
			    {
			        // Created through the container on first access so its injected members are
			        // filled when it is made.
			        _NewMessageController = Container.CreateInstance(typeof(NewMessageController), null) as NewMessageController;
			    }
				return _NewMessageController;
			}
			set
			{
				_NewMessageController = value;
			}
		}
		/// <summary>
		/// Called by the kernel when it is time to setup/create you ViewModelManagers, Controllers, etc.
		/// </summary>
		public override void Load()
		{
		    
			// The manager has to be registered before the controller, whose injected
			// NewMessageViewModelManager resolves from it.
			Container.RegisterViewModelManager<NewMessageViewModel>(new ViewModelManager<NewMessageViewModel>());
			// Reading NewMessageController here creates the instance if injection has not set it.
			Container.RegisterController<NewMessageController>(NewMessageController);

		}
	}
}
