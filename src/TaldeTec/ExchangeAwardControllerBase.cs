/*
 * Base controller for exchange-award view models. The container injects a manager, and Initialize
 * casts each view model, binds its AddUserAward command to a handler, and registers it; disposal
 * removes it. When the command runs, the handler casts its sender back to ExchangeAwardViewModel
 * and calls the empty virtual AddUserAward, which a subclass fills in.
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
    
    
    public class ExchangeAwardControllerBase : Controller
    {
        
        /// <summary>
        /// Backing field that stays null until the container injects the manager.
        /// </summary>
        private IViewModelManager<ExchangeAwardViewModel> _ExchangeAwardViewModelManager;
        
        /// <summary>
        /// Resolved under the name "ExchangeAward". It must be in place before Initialize or
        /// DisposingViewModel run, because both call it.
        /// </summary>
        [Inject(@"ExchangeAward")]
        public IViewModelManager<ExchangeAwardViewModel> ExchangeAwardViewModelManager
        {
            get
            {
                return _ExchangeAwardViewModelManager;
            }
            set
            {
                _ExchangeAwardViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Enumerates through the manager on every access, so it reflects additions and removals as
        /// they happen.
        /// </summary>
        public IEnumerable<ExchangeAwardViewModel> ExchangeAwardViewModels
        {
            get
            {
                return ExchangeAwardViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The direct cast throws if the view model is not an ExchangeAwardViewModel.
            this.InitializeExchangeAward(((ExchangeAwardViewModel)(viewModel)));
        }
        
        /// <summary>
        /// A new GUID string serves as the identifier, so repeated calls request distinct view
        /// models.
        /// </summary>
        public virtual ExchangeAwardViewModel CreateExchangeAward()
        {
            return ((ExchangeAwardViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            // Constructs the view model on this controller's event aggregator.
            return new ExchangeAwardViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeExchangeAward(ExchangeAwardViewModel viewModel)
        {
			// The command is bound before registration, so a registered view model can already
			// dispatch AddUserAward.
			viewModel.AddUserAward.Action = AddUserAwardHandler;
            this.ExchangeAwardViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Base disposal runs first, then the manager forgets the view model.
            this.ExchangeAwardViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty hook reached from AddUserAwardHandler. It has no effect until overridden.
        /// </summary>
        public virtual void AddUserAward(ExchangeAwardViewModel viewModel)
        {
        }
        
        public virtual void AddUserAwardHandler(AddUserAwardCommand command)
        {
            // Because of the as cast, a sender that is not an ExchangeAwardViewModel arrives as
            // null.
            this.AddUserAward((command.Sender as ExchangeAwardViewModel));
        }
    }
}
