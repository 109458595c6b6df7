/*
 * Holds the VideosElementViewModel instances known to this controller in an injected manager.
 * Initialize runs base initialization, casts the view model and adds it. DisposingViewModel runs
 * base disposal and then removes it, so the manager tracks only view models that have not been
 * disposed here. CreateVideosElement obtains a new instance from the base controller under a GUID
 * string, and CreateEmpty supplies the plain instance on the controller's event aggregator. The
 * manager must be injected first.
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
    public class VideosElementControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<VideosElementViewModel> _VideosElementViewModelManager;
        
        /// <summary>
        /// The container resolves this using the key "VideosElement".
        /// </summary>
        [uFrame.IOC.Inject("VideosElement")]
        public uFrame.MVVM.ViewModels.IViewModelManager<VideosElementViewModel> VideosElementViewModelManager
        {
            get
            {
                return this._VideosElementViewModelManager;
            }
            set
            {
                this._VideosElementViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Reads directly from the manager; a missing injection surfaces here as a
        /// NullReferenceException.
        /// </summary>
        public System.Collections.Generic.IEnumerable<VideosElementViewModel> VideosElementViewModels
        {
            get
            {
                return this.VideosElementViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }

        public virtual void InitializeVideosElement(VideosElementViewModel viewModel)
        {
            this.VideosElementViewModelManager.Add(viewModel);
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Registration comes after base initialization. A mismatched view model type throws
            // InvalidCastException at the cast.
            this.InitializeVideosElement(((VideosElementViewModel)(viewModel)));
        }
        
        public virtual VideosElementViewModel CreateVideosElement()
        {
            // A newly generated GUID string identifies each instance. The result is cast back to
            // the concrete type.
            var viewModel = ((VideosElementViewModel)(this.Create(System.Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new VideosElementViewModel(this.EventAggregator);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // The instance is removed via the non-generic manager interface because only a
            // ViewModel reference is available.
            base.DisposingViewModel(viewModel);
            ((uFrame.MVVM.ViewModels.IViewModelManager)(this.VideosElementViewModelManager)).Remove(viewModel);
        }
    }
}
