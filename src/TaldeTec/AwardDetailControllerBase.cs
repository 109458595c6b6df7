/*
 * Base controller for award detail view models. The container injects a manager that tracks live
 * instances. Initialize casts each view model, binds its four commands (refresh award, and get,
 * add or delete a hint) to handler methods, and registers it with the manager. Disposal
 * unregisters it. Each handler casts the command sender back to AwardDetailViewModel and forwards
 * it to an empty virtual method, which a subclass overrides to do the real work.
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
    
    
    public class AwardDetailControllerBase : Controller
    {
        
        /// <summary>
        /// Backing field for the injected manager; it stays null until the container sets it.
        /// </summary>
        private IViewModelManager<AwardDetailViewModel> _AwardDetailViewModelManager;
        
        /// <summary>
        /// Resolved from the container under the name "AwardDetail". It must be set before any view
        /// model is initialized or disposed, because both steps call it.
        /// </summary>
        [Inject(@"AwardDetail")]
        public IViewModelManager<AwardDetailViewModel> AwardDetailViewModelManager
        {
            get
            {
                return _AwardDetailViewModelManager;
            }
            set
            {
                _AwardDetailViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Reads through the injected manager on every access and holds no copy of its own.
        /// </summary>
        public IEnumerable<AwardDetailViewModel> AwardDetailViewModels
        {
            get
            {
                return AwardDetailViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if this controller is handed a view model of
        /// another type.
        /// </summary>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeAwardDetail(((AwardDetailViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Passes a fresh GUID string as the identifier, so each call asks for a distinct id. The
        /// cast relies on CreateEmpty returning AwardDetailViewModel.
        /// </summary>
        public virtual AwardDetailViewModel CreateAwardDetail()
        {
            return ((AwardDetailViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Builds the view model on the controller's event aggregator, so commands and events from
        /// it travel on the same bus.
        /// </summary>
        public override ViewModel CreateEmpty()
        {
            return new AwardDetailViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Commands are bound before the view model is added to the manager, so a view model is
        /// registered only after its handlers are in place.
        /// </summary>
        public virtual void InitializeAwardDetail(AwardDetailViewModel viewModel)
        {
			viewModel.RefreshAward.Action = RefreshAwardHandler;
			viewModel.DeleteAwardHint.Action = DeleteAwardHintHandler;
			viewModel.GetAwardHint.Action = GetAwardHintHandler;
			viewModel.AddAwardHint.Action = AddAwardHintHandler;
            // Registration lets AwardDetailViewModels enumerate this instance until
            // DisposingViewModel removes it.
            this.AwardDetailViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.AwardDetailViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty hook for the refresh-award command. It does nothing unless a subclass overrides
        /// it.
        /// </summary>
        public virtual void RefreshAward(AwardDetailViewModel viewModel)
        {
        }
        
        public virtual void DeleteAwardHint(AwardDetailViewModel viewModel)
        {
        }
        
        public virtual void GetAwardHint(AwardDetailViewModel viewModel)
        {
        }
        
        public virtual void AddAwardHint(AwardDetailViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Because the sender is cast with as, a sender of another type reaches RefreshAward as
        /// null.
        /// </summary>
        public virtual void RefreshAwardHandler(RefreshAwardCommand command)
        {
            this.RefreshAward((command.Sender as AwardDetailViewModel));
        }
        
        /// <summary>
        /// Same forwarding as RefreshAwardHandler; a subclass handles the delete in
        /// DeleteAwardHint.
        /// </summary>
        public virtual void DeleteAwardHintHandler(DeleteAwardHintCommand command)
        {
            this.DeleteAwardHint((command.Sender as AwardDetailViewModel));
        }
        
        public virtual void GetAwardHintHandler(GetAwardHintCommand command)
        {
            this.GetAwardHint((command.Sender as AwardDetailViewModel));
        }
        
        /// <summary>
        /// The add-hint command carries no argument through here; only the sender view model is
        /// forwarded.
        /// </summary>
        public virtual void AddAwardHintHandler(AddAwardHintCommand command)
        {
            this.AddAwardHint((command.Sender as AwardDetailViewModel));
        }
    }
}
