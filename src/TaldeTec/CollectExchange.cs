/*
 * Registers the collect and exchange feature's four controllers, each paired with a view-model
 * manager, in the dependency container, and adds a CollectExchangeService through the derived
 * loader. Each controller property hands out one cached instance: the container can inject it, or
 * the getter builds one on first read. Load reads every property, so the instance registered is
 * whichever one was injected, set or lazily created.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Serialization;
using UnityEngine.Events;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System.Linq.Expressions;
using uFrame.IOC;
using uFrame.Kernel.Serialization;
namespace TaldeTec
{
	public class CollectExchangeLoaderBase : SystemLoader 
	{
		private AllCollectController _AllCollectController;
		
		private CollectItemController _CollectItemController;
		
		private CollectExchangeController _CollectExchangeController;
		
		private CollectItemDetailController _CollectItemDetailController;
		
		/// <summary>
		/// The container may fill this property through injection. If nothing was assigned, the
		/// getter creates an instance once through Container.CreateInstance and caches it, so later
		/// reads return the same object.
		/// </summary>
		[Inject]
		public virtual AllCollectController AllCollectController
		{
			get
			{
				if (_AllCollectController == null)
				{
				    _AllCollectController = Container.CreateInstance(typeof (AllCollectController)) as AllCollectController;
				}
				return _AllCollectController;
			}
			set { _AllCollectController = value; }
		}
		
		[Inject]
		public virtual CollectItemController CollectItemController
		{
			get
			{
				if (_CollectItemController == null)
				{
				    _CollectItemController = Container.CreateInstance(typeof (CollectItemController)) as CollectItemController;
				}
				return _CollectItemController;
			}
			set { _CollectItemController = value; }
		}
		
		[Inject]
		public virtual CollectExchangeController CollectExchangeController
		{
			get
			{
				if (_CollectExchangeController == null)
				{
				    _CollectExchangeController = Container.CreateInstance(typeof (CollectExchangeController)) as CollectExchangeController;
				}
				return _CollectExchangeController;
			}
			set { _CollectExchangeController = value; }
		}
		
		[Inject]
		public virtual CollectItemDetailController CollectItemDetailController
		{
			get
			{
				if (_CollectItemDetailController == null)
				{
				    _CollectItemDetailController = Container.CreateInstance(typeof (CollectItemDetailController)) as CollectItemDetailController;
				}
				return _CollectItemDetailController;
			}
			set { _CollectItemDetailController = value; }
		}
		public override void Load()
		{
			// Each view-model manager is registered just before its matching controller. Reading
			// the controller property here triggers the lazy creation when no instance was
			// injected.
			Container.RegisterViewModelManager<AllCollectViewModel>(new ViewModelManager<AllCollectViewModel>());
			Container.RegisterController<AllCollectController>(AllCollectController);
			Container.RegisterViewModelManager<CollectItemViewModel>(new ViewModelManager<CollectItemViewModel>());
			Container.RegisterController<CollectItemController>(CollectItemController);
			Container.RegisterViewModelManager<CollectExchangeViewModel>(new ViewModelManager<CollectExchangeViewModel>());
			Container.RegisterController<CollectExchangeController>(CollectExchangeController);
			Container.RegisterViewModelManager<CollectItemDetailViewModel>(new ViewModelManager<CollectItemDetailViewModel>());
			Container.RegisterController<CollectItemDetailController>(CollectItemDetailController);
		}
	}
	public class CollectExchangeLoader : CollectExchangeLoaderBase 
	{
		public override void Load()
		{
			// The base registrations run first, so all four managers and controllers are in the
			// container before the service is added.
			base.Load();
			Container.RegisterService(new CollectExchangeService());
		}
	}
}
