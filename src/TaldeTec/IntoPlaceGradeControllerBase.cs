/*
 * Base controller for into-place-grade view models. The container injects a manager, Initialize
 * casts each view model and registers it, and disposal unregisters it. No commands are bound, so
 * this controller only tracks live instances of the type.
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
    
    
    public class IntoPlaceGradeControllerBase : Controller
    {
        
        /// <summary>
        /// Backing field that remains null until injection.
        /// </summary>
        private IViewModelManager<IntoPlaceGradeViewModel> _IntoPlaceGradeViewModelManager;
        
        /// <summary>
        /// Resolved under the name "IntoPlaceGrade". It must be set before any view model is
        /// initialized or disposed.
        /// </summary>
        [Inject(@"IntoPlaceGrade")]
        public IViewModelManager<IntoPlaceGradeViewModel> IntoPlaceGradeViewModelManager
        {
            get
            {
                return _IntoPlaceGradeViewModelManager;
            }
            set
            {
                _IntoPlaceGradeViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Reads the manager's collection on each access.
        /// </summary>
        public IEnumerable<IntoPlaceGradeViewModel> IntoPlaceGradeViewModels
        {
            get
            {
                return IntoPlaceGradeViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The direct cast throws InvalidCastException for a view model of another type.
            this.InitializeIntoPlaceGrade(((IntoPlaceGradeViewModel)(viewModel)));
        }
        
        /// <summary>
        /// A new GUID string per call serves as the identifier; the cast relies on CreateEmpty.
        /// </summary>
        public virtual IntoPlaceGradeViewModel CreateIntoPlaceGrade()
        {
            return ((IntoPlaceGradeViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            // The view model is built on this controller's event aggregator.
            return new IntoPlaceGradeViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeIntoPlaceGrade(IntoPlaceGradeViewModel viewModel)
        {
            // Registration is the only work. Overrides should call this base method so the view
            // model stays listed.
            this.IntoPlaceGradeViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Runs base disposal, then drops the view model from the manager.
            this.IntoPlaceGradeViewModelManager.Remove(viewModel);
        }
    }
}
