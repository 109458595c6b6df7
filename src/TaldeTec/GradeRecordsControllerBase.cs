/*
 * Base controller for grade-record view models. The container injects a manager, and Initialize
 * casts each view model, binds its GetGradeRecords command, and registers it; disposal removes it.
 * When the command runs, GetGradeRecordsHandler forwards the sender to the virtual
 * GetGradeRecords. GradeRecordsController overrides that method to await the records service and
 * publish a RefreshMyGradeContentEvent when records come back.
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
    
    
    public class GradeRecordsControllerBase : Controller
    {
        
        /// <summary>
        /// Backing field, null until the container injects it.
        /// </summary>
        private IViewModelManager<GradeRecordsViewModel> _GradeRecordsViewModelManager;
        
        /// <summary>
        /// Resolved under the name "GradeRecords". Initialize and DisposingViewModel both need it
        /// already set.
        /// </summary>
        [Inject(@"GradeRecords")]
        public IViewModelManager<GradeRecordsViewModel> GradeRecordsViewModelManager
        {
            get
            {
                return _GradeRecordsViewModelManager;
            }
            set
            {
                _GradeRecordsViewModelManager = value;
            }
        }
        
        public IEnumerable<GradeRecordsViewModel> GradeRecordsViewModels
        {
            get
            {
                return GradeRecordsViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Dispatches to the virtual InitializeGradeRecords, so GradeRecordsController's
            // override also stores the view model.
            this.InitializeGradeRecords(((GradeRecordsViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Uses a new GUID string as the identifier, and the cast relies on CreateEmpty.
        /// </summary>
        public virtual GradeRecordsViewModel CreateGradeRecords()
        {
            return ((GradeRecordsViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            // The view model shares this controller's event aggregator.
            return new GradeRecordsViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeGradeRecords(GradeRecordsViewModel viewModel)
        {
			// Bound before registration, so the command works as soon as the view model is listed.
			viewModel.GetGradeRecords.Action = GetGradeRecordsHandler;
            this.GradeRecordsViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removes the view model only after the base disposal has run.
            this.GradeRecordsViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty here. The override in GradeRecordsController returns early without publishing if
        /// the service yields null.
        /// </summary>
        public virtual void GetGradeRecords(GradeRecordsViewModel viewModel)
        {
        }
        
        public virtual void GetGradeRecordsHandler(GetGradeRecordsCommand command)
        {
            // The as cast turns a sender of another type into null before it reaches
            // GetGradeRecords.
            this.GetGradeRecords((command.Sender as GradeRecordsViewModel));
        }
    }
}
