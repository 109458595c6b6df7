/*
 * Keeps an enumerable registry of VideoItemViewModel instances in a container-injected manager.
 * Initialize calls the base controller, then casts the view model and adds it to the manager.
 * DisposingViewModel reverses this after base disposal. CreateVideoItem asks the base controller
 * for an instance under a new GUID string, and CreateEmpty returns the unconfigured view model
 * bound to this controller's event aggregator. Every member that reaches the manager needs
 * injection to have happened first.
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
    public class VideoItemControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<VideoItemViewModel> _VideoItemViewModelManager;
        
        /// <summary>
        /// Injected using the name "VideoItem".
        /// </summary>
        [uFrame.IOC.Inject("VideoItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<VideoItemViewModel> VideoItemViewModelManager
        {
            get
            {
                return this._VideoItemViewModelManager;
            }
            set
            {
                this._VideoItemViewModelManager = value;
            }
        }
        
        /// <summary>
        /// A pass-through to the manager's collection; it throws NullReferenceException before
        /// injection.
        /// </summary>
        public System.Collections.Generic.IEnumerable<VideoItemViewModel> VideoItemViewModels
        {
            get
            {
                return this.VideoItemViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }

        public virtual void InitializeVideoItem(VideoItemViewModel viewModel)
        {
            this.VideoItemViewModelManager.Add(viewModel);
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast raises InvalidCastException if a different view model type is passed in.
            this.InitializeVideoItem(((VideoItemViewModel)(viewModel)));
        }
        
        public virtual VideoItemViewModel CreateVideoItem()
        {
            // Each created view model gets a fresh GUID string as its identifier.
            var viewModel = ((VideoItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new VideoItemViewModel(this.EventAggregator);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // The removal goes through the non-generic interface, which takes the base ViewModel
            // type.
            base.DisposingViewModel(viewModel);
            ((uFrame.MVVM.ViewModels.IViewModelManager)(this.VideoItemViewModelManager)).Remove(viewModel);
        }
    }
}
