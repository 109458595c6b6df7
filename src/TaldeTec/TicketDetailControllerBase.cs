/*
 * Manages TicketDetailViewModel instances and binds each one's BuyTicket command to this
 * controller. Initialize runs base initialization, assigns BuyTicketHandler as the command's
 * action, then adds the view model to the injected manager. When the command fires,
 * BuyTicketHandler casts its sender and calls BuyTicket, which is empty here and is meant to be
 * overridden. CreateTicketDetail and CreateEmpty create instances, and DisposingViewModel removes
 * them from the manager. The manager must be injected before Initialize, Create or Dispose.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;
using TaldeTec;
namespace TaldeTec
{
    public class TicketDetailControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<TicketDetailViewModel> _TicketDetailViewModelManager;
        
        /// <summary>
        /// Resolved from the container by the name "TicketDetail".
        /// </summary>
        [uFrame.IOC.Inject("TicketDetail")]
        public uFrame.MVVM.ViewModels.IViewModelManager<TicketDetailViewModel> TicketDetailViewModelManager
        {
            get
            {
                return this._TicketDetailViewModelManager;
            }
            set
            {
                this._TicketDetailViewModelManager = value;
            }
        }
        
        /// <summary>
        /// A view straight over the manager's contents; with no injected manager it throws
        /// NullReferenceException.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TicketDetailViewModel> TicketDetailViewModels
        {
            get
            {
                return this.TicketDetailViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }

        public virtual void InitializeTicketDetail(TicketDetailViewModel viewModel)
        {
            // The command is wired before registration, so a view model found in the manager
            // already routes BuyTicket here.
            viewModel.BuyTicket.Action = new System.Action<BuyTicketCommand>(this.BuyTicketHandler);
            this.TicketDetailViewModelManager.Add(viewModel);
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for view models of other types.
            this.InitializeTicketDetail(((TicketDetailViewModel)(viewModel)));
        }
        
        public virtual TicketDetailViewModel CreateTicketDetail()
        {
            // The identifier for each new view model is a freshly generated GUID string.
            var viewModel = ((TicketDetailViewModel)(this.Create(System.Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new TicketDetailViewModel(this.EventAggregator);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // The instance is removed through the non-generic manager interface, after base
            // disposal.
            base.DisposingViewModel(viewModel);
            ((uFrame.MVVM.ViewModels.IViewModelManager)(this.TicketDetailViewModelManager)).Remove(viewModel);
        }
        
        /// <summary>
        /// Empty override point for purchases. Its argument is null when the sender is not a
        /// TicketDetailViewModel.
        /// </summary>
        public virtual void BuyTicket(TicketDetailViewModel viewModel)
        {
        }
        
        public virtual void BuyTicketHandler(BuyTicketCommand command)
        {
            // Casting the sender to object before `as` lets the conversion compile for any sender
            // type. A mismatched sender becomes null rather than an exception.
            this.BuyTicket(((object)(command.Sender)) as TicketDetailViewModel);
        }
    }
}
