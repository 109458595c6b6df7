/*
 * Base controller for CollectItemDetail view models. It creates each one under a fresh GUID
 * identifier, registers it in the injected manager when it is initialized, and removes it from the
 * manager when it is disposed. Initialize casts the general view model and passes it to
 * InitializeCollectItemDetail, so an override of that method should call the base to keep the
 * registration.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using UnityEngine;
    using System;
    using uFrame.IOC;
    using UniRx;
    using uFrame.MVVM;
    using TaldeTec;
    using uFrame.MVVM.ViewModels;

    // CommandHandlerClassStart
    
    public class CollectItemDetailControllerBase : uFrame.MVVM.Controller
    {
    
        // ForeachStart - ViewModelItems
        
        // Property CollectItemDetailViewModelManager
        private IViewModelManager<CollectItemDetailViewModel> _CollectItemDetailViewModelManager;
        
        /// <summary>
        /// Filled by injection under the name "CollectItemDetail"; until then the field is null,
        /// and both the view model list and the registration would throw.
        /// </summary>
        [Inject("CollectItemDetail")]
        public IViewModelManager<CollectItemDetailViewModel> CollectItemDetailViewModelManager
        {
            get { return _CollectItemDetailViewModelManager; }
            set { _CollectItemDetailViewModelManager = value; }
        }
        // CommandProperties
        public IEnumerable<CollectItemDetailViewModel> CollectItemDetailViewModels
        {
            get
            {
                return CollectItemDetailViewModelManager.ViewModels;
            }
        }
        // ForeachEnd - ViewModelItems
        // CommandHandlerClassStartScope
        
        
        
        
        public override void Setup()
        {
            base.Setup();
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if a view model of another type is passed.
        /// </summary>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel); 
            this.InitializeCollectItemDetail(((CollectItemDetailViewModel)(viewModel)));
        }
        // ForeachStart - InitializableItems
        
        public virtual CollectItemDetailViewModel CreateCollectItemDetail()
        {
            // A new GUID string for each call gives each created view model a distinct identifier.
            return ((CollectItemDetailViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new CollectItemDetailViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeCollectItemDetail(CollectItemDetailViewModel viewModel)
        {
            this.CollectItemDetailViewModelManager.Add(viewModel);
        }
        // ForeachEnd - InitializableItems
        
        public  override void DisposingViewModel(ViewModel  viewModel)
        {
            // Base disposal runs first, then the view model is taken out of the manager's list.
            base.DisposingViewModel(viewModel);
            // ForeachStart - DisposingItems
            ((IViewModelManager)this.CollectItemDetailViewModelManager).Remove(viewModel);
            // ForeachEnd - DisposingItems
        }

        // CommandHandlerClassEnd
    }
}
