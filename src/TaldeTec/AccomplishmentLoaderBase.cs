/*
 * System loader that registers one view-model manager and one controller for each of the two
 * achievement view models. Controllers come from the injected properties, which fall back to
 * Container.CreateInstance when nothing was injected, and each manager is registered just before
 * its controller.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;

    public partial class AccomplishmentLoaderBase : SystemLoader
    {
        private AccomplishmentItemController _AccomplishmentItemController;

        private AccomplishmentsController _AccomplishmentsController;

        /// <summary>
        /// The getter creates the controller through the container on first access and caches it;
        /// assigning null makes the next get create a new one.
        /// </summary>
        [Inject]
        public virtual AccomplishmentItemController AccomplishmentItemController
        {
            get { 
				if (_AccomplishmentItemController == null) 
				{
					_AccomplishmentItemController = Container.CreateInstance(typeof(AccomplishmentItemController)) as AccomplishmentItemController;
				}
			return _AccomplishmentItemController; }
            set { _AccomplishmentItemController = value;}
        }
        
        [Inject]
        public virtual AccomplishmentsController AccomplishmentsController
        {
            get { 
				if (_AccomplishmentsController == null) 
				{
					_AccomplishmentsController = Container.CreateInstance(typeof(AccomplishmentsController)) as AccomplishmentsController;
				}
			return _AccomplishmentsController; }
            set { _AccomplishmentsController = value;}
        }

        public override void Load()
        {
            Container.RegisterViewModelManager<AccomplishmentItemViewModel>(new ViewModelManager<AccomplishmentItemViewModel>());
            Container.RegisterController<AccomplishmentItemController>(AccomplishmentItemController);
            Container.RegisterViewModelManager<AccomplishmentsViewModel>(new ViewModelManager<AccomplishmentsViewModel>());
            Container.RegisterController<AccomplishmentsController>(AccomplishmentsController);
       }
    }
}
