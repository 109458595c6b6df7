/*
 * Base controller for grade store view models. The container injects a manager, and Initialize
 * casts each view model, binds its GetAwards command to GetAwardsHandler, and registers it;
 * disposal unregisters it. The handler casts the command sender back to GradeStoreViewModel and
 * calls the empty virtual GetAwards, the point a subclass overrides to load the awards.
 */
namespace TaldeTec
{
    using UnityEngine;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine.UI;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM.Bindings;
    using uFrame.Attributes;
    using uFrame.MVVM.ViewModels;
    
    
    public class GradeStoreControllerBase : Controller
    {
        
        /// <summary>
        /// Holds the injected manager, null until the container sets it.
        /// </summary>
        private IViewModelManager<GradeStoreViewModel> _GradeStoreViewModelManager;
        
        /// <summary>
        /// Resolved under the name "GradeStore". Without it, Initialize, DisposingViewModel and
        /// GradeStoreViewModels all fail.
        /// </summary>
        [Inject(@"GradeStore")]
        public IViewModelManager<GradeStoreViewModel> GradeStoreViewModelManager
        {
            get
            {
                return _GradeStoreViewModelManager;
            }
            set
            {
                _GradeStoreViewModelManager = value;
            }
        }
        
        public IEnumerable<GradeStoreViewModel> GradeStoreViewModels
        {
            get
            {
                return GradeStoreViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The direct cast throws if the controller is given a different view model type.
            this.InitializeGradeStore(((GradeStoreViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Each call passes a fresh GUID string as the identifier.
        /// </summary>
        public virtual GradeStoreViewModel CreateGradeStore()
        {
            return ((GradeStoreViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            // Builds the view model on this controller's event aggregator.
            return new GradeStoreViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeGradeStore(GradeStoreViewModel viewModel)
        {
			// Binding precedes registration, so a listed view model can already run GetAwards.
			viewModel.GetAwards.Action = GetAwardsHandler;
            this.GradeStoreViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Base disposal first, then removal from the manager.
            this.GradeStoreViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty hook that does nothing until a subclass overrides it.
        /// </summary>
        public virtual void GetAwards(GradeStoreViewModel viewModel)
        {
        }
        
        public virtual void GetAwardsHandler(GetAwardsCommand command)
        {
            // The as cast passes null on if the sender is not a GradeStoreViewModel.
            this.GetAwards((command.Sender as GradeStoreViewModel));
        }
    }
}
