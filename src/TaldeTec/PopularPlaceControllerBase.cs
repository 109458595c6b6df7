/*
 * Tracks PopularPlaceViewModel instances through a container-injected manager. Initialize
 * registers each view model after the base controller's own initialization. CreatePopularPlace
 * produces one under a new GUID identifier, and CreateEmpty supplies the unconfigured instance
 * tied to this controller's event aggregator. DisposingViewModel takes it back out of the manager,
 * so the registry holds only view models that have not been disposed through this controller. The
 * manager must be injected before any of these calls.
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
    public class PopularPlaceControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<PopularPlaceViewModel> _PopularPlaceViewModelManager;
        
        /// <summary>
        /// Injected by name ("PopularPlace"); the public setter is the injection point.
        /// </summary>
        [uFrame.IOC.Inject("PopularPlace")]
        public uFrame.MVVM.ViewModels.IViewModelManager<PopularPlaceViewModel> PopularPlaceViewModelManager
        {
            get
            {
                return this._PopularPlaceViewModelManager;
            }
            set
            {
                this._PopularPlaceViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Lazily reflects the manager's contents and fails with NullReferenceException if the
        /// manager is not yet set.
        /// </summary>
        public System.Collections.Generic.IEnumerable<PopularPlaceViewModel> PopularPlaceViewModels
        {
            get
            {
                return this.PopularPlaceViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }

        public virtual void InitializePopularPlace(PopularPlaceViewModel viewModel)
        {
            this.PopularPlaceViewModelManager.Add(viewModel);
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // An explicit cast, so a mismatched view model type raises InvalidCastException here,
            // after base initialization has already run.
            this.InitializePopularPlace(((PopularPlaceViewModel)(viewModel)));
        }
        
        public virtual PopularPlaceViewModel CreatePopularPlace()
        {
            // Each call supplies a fresh GUID string as the identifier.
            var viewModel = ((PopularPlaceViewModel)(this.Create(System.Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new PopularPlaceViewModel(this.EventAggregator);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // The base disposal runs first, then the instance is dropped from the registry via the
            // non-generic interface.
            base.DisposingViewModel(viewModel);
            ((uFrame.MVVM.ViewModels.IViewModelManager)(this.PopularPlaceViewModelManager)).Remove(viewModel);
        }
    }
}
