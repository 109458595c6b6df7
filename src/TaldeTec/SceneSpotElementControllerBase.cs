/*
 * Maintains the set of SceneSpotElementViewModel instances held by an injected manager. A view
 * model enters the manager in Initialize, after the base controller has initialized it, and leaves
 * in DisposingViewModel, after base disposal. CreateSceneSpotElement requests a new instance from
 * the base controller under a GUID identifier. CreateEmpty provides the plain instance that shares
 * this controller's event aggregator. Since every method here goes through the manager, injection
 * has to finish before any of them run.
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
    public class SceneSpotElementControllerBase : uFrame.MVVM.Controller
    {
        
        /// <summary>
        /// Null until the container assigns the property.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<SceneSpotElementViewModel> _SceneSpotElementViewModelManager;
        
        /// <summary>
        /// Resolved from the container using the key "SceneSpotElement".
        /// </summary>
        [uFrame.IOC.Inject("SceneSpotElement")]
        public uFrame.MVVM.ViewModels.IViewModelManager<SceneSpotElementViewModel> SceneSpotElementViewModelManager
        {
            get
            {
                return this._SceneSpotElementViewModelManager;
            }
            set
            {
                this._SceneSpotElementViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Live view over the manager's view models; if it is read before injection, the null
        /// manager throws.
        /// </summary>
        public System.Collections.Generic.IEnumerable<SceneSpotElementViewModel> SceneSpotElementViewModels
        {
            get
            {
                return this.SceneSpotElementViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }

        public virtual void InitializeSceneSpotElement(SceneSpotElementViewModel viewModel)
        {
            this.SceneSpotElementViewModelManager.Add(viewModel);
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Registration follows the base initialization. A view model of another type fails the
            // cast with InvalidCastException.
            this.InitializeSceneSpotElement(((SceneSpotElementViewModel)(viewModel)));
        }
        
        public virtual SceneSpotElementViewModel CreateSceneSpotElement()
        {
            // The GUID string gives each created instance its own identifier. A result of another
            // type would fail the cast.
            var viewModel = ((SceneSpotElementViewModel)(this.Create(System.Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new SceneSpotElementViewModel(this.EventAggregator);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // The removal is cast to the non-generic manager interface because only a ViewModel
            // reference is available.
            base.DisposingViewModel(viewModel);
            ((uFrame.MVVM.ViewModels.IViewModelManager)(this.SceneSpotElementViewModelManager)).Remove(viewModel);
        }
    }
}
