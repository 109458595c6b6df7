using UnityEngine;
using uFrame.Kernel;
using System.Collections;
using uFrame.MVVM.Services;
using uFrame.MVVM;
using uFrame.Serialization;
using uFrame.Json;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;
using System.Linq;
using System;
using System.Collections.Generic;

namespace TaldeTec
{
    /// <summary>
    /// Wires RefreshEvent to its handler and keeps every ExploreEventMain view model in the
    /// injected manager.
    /// </summary>
    public class ExploreEventMainControllerBase : Controller {
        
        private IViewModelManager<ExploreEventMainViewModel> _ExploreEventMainViewModelManager;
        
        /// <summary>
        /// Injected under the key "ExploreEventMain". It must be set before Initialize or
        /// DisposingViewModel runs, since both use it.
        /// </summary>
        [Inject("ExploreEventMain")]
        public IViewModelManager<ExploreEventMainViewModel> ExploreEventMainViewModelManager
        {
            get
            {
                return _ExploreEventMainViewModelManager;
            }
            set
            {
                _ExploreEventMainViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Enumerable collection of ExploreEventMainViewModel view models.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ExploreEventMainViewModel> ExploreEventMainViewModels
        {
            get
            {
                // Live view of the manager's list; it changes as models are initialized or
                // disposed.
                return ExploreEventMainViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if a view model of another type reaches this controller.
            InitializeExploreEventMain(((ExploreEventMainViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Creates an instance of ExploreEventMainViewModel with a new unique identifier.
        /// </summary>
        public virtual ExploreEventMainViewModel CreateExploreEventMain()
        {
            return ((ExploreEventMainViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new ExploreEventMainViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Initializes a ExploreEventMainViewModel instance that has been created: wires its commands and registers it with the view model manager.
        /// </summary>
        /// <param name="viewModel">
        /// The view model.
        /// </param>
        public virtual void InitializeExploreEventMain(ExploreEventMainViewModel viewModel)
        {
            // Setup the commands/properties and store in viewModel
            viewModel.RefreshEvent.Action = RefreshEventHandler;
            // Added only after the command is wired, so any model in the manager can refresh.
            ExploreEventMainViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removed after base disposal, so the model drops out of ExploreEventMainViewModels
            // here.
            ExploreEventMainViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Refreshes the event.
        /// </summary>
        /// <param name="viewModel">
        /// The view model.
        /// </param>
        public virtual void RefreshEvent(ExploreEventMainViewModel viewModel)
        {
        }
        
        public virtual void RefreshEventHandler(RefreshEventCommand command)
        {
            // The as cast yields null for a foreign sender, and RefreshEvent then receives null.
            RefreshEvent(command.Sender as ExploreEventMainViewModel);
        }
    }
}
