/*
 * Base controller for route items. Initialize passes the view model to InitializeRouteItem, which
 * adds it to an injected manager, and DisposingViewModel removes it again. RouteItemViewModels
 * reads the manager's current contents, so overrides of InitializeRouteItem must call the base to
 * keep an item listed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TaldeTec;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM.Services;
#pragma warning disable 414

namespace TaldeTec
{
    public class RouteItemControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.ViewModels.IViewModelManager<RouteItemViewModel> _RouteItemViewModelManager;
        /// <summary>
        /// Resolved from the container under the name RouteItem.
        /// </summary>
        [uFrame.IOC.Inject("RouteItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<RouteItemViewModel> RouteItemViewModelManager
        {
            get
            {
                return _RouteItemViewModelManager;
            }
            set
            {
                _RouteItemViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<RouteItemViewModel> RouteItemViewModels
        {
            get
            {
                return RouteItemViewModelManager.ViewModels;
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for any other view model type.
            this.InitializeRouteItem(((RouteItemViewModel)(viewModel)));
        }
        /// <summary>
        /// Creates a new instance of RouteItemViewModel
        /// </summary>
        /// <returns>The newly created instance</returns>
        public virtual RouteItemViewModel CreateRouteItem()
        {
            // Each created item gets a new GUID string as its identifier.
            return ((RouteItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        public override ViewModel CreateEmpty()
        {
            // Empty instances share the controller's EventAggregator.
            return new RouteItemViewModel(this.EventAggregator);
        }
        public virtual void InitializeRouteItem(RouteItemViewModel viewModel)
        {
            this.RouteItemViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ((uFrame.MVVM.ViewModels.IViewModelManager)(this.RouteItemViewModelManager)).Remove(viewModel);
        }
    }
}
