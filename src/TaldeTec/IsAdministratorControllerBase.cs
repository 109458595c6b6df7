/*
 * Base controller for the administrator view model. The container injects a manager, and
 * Initialize binds two commands and registers the view model. GetAdministrator forwards only the
 * sender. CheckQRCode also forwards the command's string argument. IsAdministratorController
 * overrides both: one sets the IsAdministrator flag from the user's personal info, and the other
 * parses a QR payload and posts it to the server, showing the outcome as a hint.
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
    
    
    public class IsAdministratorControllerBase : Controller
    {
        
        /// <summary>
        /// Holds the injected manager; null before injection.
        /// </summary>
        private IViewModelManager<IsAdministratorViewModel> _IsAdministratorViewModelManager;
        
        /// <summary>
        /// Resolved under the name "IsAdministrator". Initialize and DisposingViewModel both
        /// dereference it.
        /// </summary>
        [Inject(@"IsAdministrator")]
        public IViewModelManager<IsAdministratorViewModel> IsAdministratorViewModelManager
        {
            get
            {
                return _IsAdministratorViewModelManager;
            }
            set
            {
                _IsAdministratorViewModelManager = value;
            }
        }
        
        public IEnumerable<IsAdministratorViewModel> IsAdministratorViewModels
        {
            get
            {
                return IsAdministratorViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The direct cast throws if the view model is not an IsAdministratorViewModel.
            this.InitializeIsAdministrator(((IsAdministratorViewModel)(viewModel)));
        }
        
        public virtual IsAdministratorViewModel CreateIsAdministrator()
        {
            // Each call uses a new GUID string as the identifier.
            return ((IsAdministratorViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            // Shares this controller's event aggregator with the new view model.
            return new IsAdministratorViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeIsAdministrator(IsAdministratorViewModel viewModel)
        {
			// Both commands are bound before the view model is added to the manager.
			viewModel.GetAdministrator.Action = GetAdministratorHandler;
			viewModel.CheckQRCode.Action = CheckQRCodeHandler;
            this.IsAdministratorViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Base disposal runs before removal from the manager.
            this.IsAdministratorViewModelManager.Remove(viewModel);
        }
        
        public virtual void GetAdministrator(IsAdministratorViewModel viewModel)
        {
        }
        
        /// <summary>
        /// The as cast yields null for a sender of another type.
        /// </summary>
        public virtual void GetAdministratorHandler(GetAdministratorCommand command)
        {
            this.GetAdministrator((command.Sender as IsAdministratorViewModel));
        }

        /// <summary>
        /// Empty hook. The override in IsAdministratorController treats arg as JSON and shows a
        /// hint if it is null or malformed.
        /// </summary>
        public virtual void CheckQRCode(IsAdministratorViewModel viewModel, string arg)
        {
        }

        public virtual void CheckQRCodeHandler(CheckQRCodeCommand command)
        {
            // Unlike the other handlers, this one forwards command.Argument, the scanned text,
            // unchanged.
            this.CheckQRCode((command.Sender as IsAdministratorViewModel), command.Argument);
        }
    }
}
