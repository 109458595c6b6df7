/*
 * Keeps TicketItemViewModel instances in an injected manager and hooks each one's GotoDettail
 * command to this controller. Initialize runs the base step, sets GotoDettailHandler as the
 * command action, then registers the view model. When the command runs, the handler casts its
 * sender and passes it to GotoDettail, an empty virtual method left for subclasses.
 * CreateTicketItem requests a new instance under a GUID identifier, CreateEmpty builds the bare
 * one, and DisposingViewModel unregisters it.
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
    public class TicketItemControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<TicketItemViewModel> _TicketItemViewModelManager;
        
        /// <summary>
        /// The container supplies this under the name "TicketItem".
        /// </summary>
        [uFrame.IOC.Inject("TicketItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<TicketItemViewModel> TicketItemViewModelManager
        {
            get
            {
                return this._TicketItemViewModelManager;
            }
            set
            {
                this._TicketItemViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Returns the manager's live collection; reading it before injection throws
        /// NullReferenceException.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TicketItemViewModel> TicketItemViewModels
        {
            get
            {
                return this.TicketItemViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }

        public virtual void InitializeTicketItem(TicketItemViewModel viewModel)
        {
            // Setting the action before Add means a registered view model already dispatches
            // GotoDettail to this controller.
            viewModel.GotoDettail.Action = new System.Action<GotoDettailCommand>(this.GotoDettailHandler);
            this.TicketItemViewModelManager.Add(viewModel);
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Any other view model type makes this cast throw InvalidCastException.
            this.InitializeTicketItem(((TicketItemViewModel)(viewModel)));
        }
        
        public virtual TicketItemViewModel CreateTicketItem()
        {
            // A new GUID string per call is the identifier passed to Create.
            var viewModel = ((TicketItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new TicketItemViewModel(this.EventAggregator);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // The non-generic manager interface is needed because the argument is the base
            // ViewModel type.
            base.DisposingViewModel(viewModel);
            ((uFrame.MVVM.ViewModels.IViewModelManager)(this.TicketItemViewModelManager)).Remove(viewModel);
        }
        
        /// <summary>
        /// Empty hook that subclasses override. It receives null if the command's sender is not a
        /// TicketItemViewModel.
        /// </summary>
        public virtual void GotoDettail(TicketItemViewModel viewModel)
        {
        }
        
        public virtual void GotoDettailHandler(GotoDettailCommand command)
        {
            // The `as` conversion yields null for a sender of another type, and the object cast
            // lets it compile for any sender type.
            this.GotoDettail(((object)(command.Sender)) as TicketItemViewModel);
        }
    }
}
