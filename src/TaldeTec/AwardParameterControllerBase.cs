/*
 * Base controller for award parameter view models. The container injects a manager that tracks
 * live instances. Initialize casts each view model and registers it, and disposal unregisters it.
 * No commands are bound here. AwardParameterController records the last initialized view model and
 * sets its Title and Content from a DTO.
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
    
    
    /// <summary>
    /// Carries no command handlers, so a view model only enters and leaves the manager.
    /// </summary>
    public class AwardParameterControllerBase : Controller
    {
        
        private IViewModelManager<AwardParameterViewModel> _AwardParameterViewModelManager;
        
        /// <summary>
        /// Resolved under the name "AwardParameter". Initialize and DisposingViewModel both
        /// dereference it, so it must be injected first.
        /// </summary>
        [Inject(@"AwardParameter")]
        public IViewModelManager<AwardParameterViewModel> AwardParameterViewModelManager
        {
            get
            {
                return _AwardParameterViewModelManager;
            }
            set
            {
                _AwardParameterViewModelManager = value;
            }
        }
        
        public IEnumerable<AwardParameterViewModel> AwardParameterViewModels
        {
            get
            {
                return AwardParameterViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Runs the virtual hook, so an override such as the one in AwardParameterController
            // executes on each new view model.
            this.InitializeAwardParameter(((AwardParameterViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Each call passes a new GUID string as the identifier. The cast relies on CreateEmpty
        /// producing AwardParameterViewModel.
        /// </summary>
        public virtual AwardParameterViewModel CreateAwardParameter()
        {
            return ((AwardParameterViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new AwardParameterViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// The only step is registration. Overrides call this base method to keep the view model
        /// listed.
        /// </summary>
        public virtual void InitializeAwardParameter(AwardParameterViewModel viewModel)
        {
            this.AwardParameterViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Runs the framework's disposal first and then drops the view model from the manager.
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.AwardParameterViewModelManager.Remove(viewModel);
        }
    }
}
