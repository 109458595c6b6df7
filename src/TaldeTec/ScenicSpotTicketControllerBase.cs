/*
 * Collects ScenicSpotTicketViewModel instances in an IOC-injected manager for the time between
 * initialization and disposal. Initialize runs the base logic, then casts the view model and adds
 * it to the manager. DisposingViewModel runs base disposal, then removes the view model.
 * CreateScenicSpotTicket obtains a new instance from the base controller under a GUID identifier.
 * CreateEmpty supplies the bare view model that shares this controller's event aggregator. The
 * manager has to be injected before any of these calls.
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
    public class ScenicSpotTicketControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<ScenicSpotTicketViewModel> _ScenicSpotTicketViewModelManager;
        
        /// <summary>
        /// The container injects this under the key "ScenicSpotTicket".
        /// </summary>
        [uFrame.IOC.Inject("ScenicSpotTicket")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ScenicSpotTicketViewModel> ScenicSpotTicketViewModelManager
        {
            get
            {
                return this._ScenicSpotTicketViewModelManager;
            }
            set
            {
                this._ScenicSpotTicketViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Enumerates the manager's view models directly and fails with NullReferenceException if
        /// nothing has been injected.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ScenicSpotTicketViewModel> ScenicSpotTicketViewModels
        {
            get
            {
                return this.ScenicSpotTicketViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }

        public virtual void InitializeScenicSpotTicket(ScenicSpotTicketViewModel viewModel)
        {
            this.ScenicSpotTicketViewModelManager.Add(viewModel);
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // InvalidCastException results if the incoming view model is not a
            // ScenicSpotTicketViewModel.
            this.InitializeScenicSpotTicket(((ScenicSpotTicketViewModel)(viewModel)));
        }
        
        public virtual ScenicSpotTicketViewModel CreateScenicSpotTicket()
        {
            // A fresh GUID string identifies each created instance. The result is cast back to the
            // concrete type.
            var viewModel = ((ScenicSpotTicketViewModel)(this.Create(System.Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new ScenicSpotTicketViewModel(this.EventAggregator);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // Base disposal goes first, then the instance is removed through the non-generic
            // interface, which accepts a plain ViewModel.
            base.DisposingViewModel(viewModel);
            ((uFrame.MVVM.ViewModels.IViewModelManager)(this.ScenicSpotTicketViewModelManager)).Remove(viewModel);
        }
    }
}
