/*
 * Keeps a live registry of MainPagePlaceItemViewModel instances in an injected manager so other
 * code can enumerate them. Initialize casts the incoming view model and adds it to the manager.
 * CreateMainPagePlaceItem asks the base controller to create an instance under a fresh GUID
 * string, and CreateEmpty builds the bare instance on the controller's event aggregator.
 * DisposingViewModel removes the instance from the manager again. Every member that touches the
 * manager needs injection to have run first.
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
    public class MainPagePlaceItemControllerBase : uFrame.MVVM.Controller
    {
        
        /// <summary>
        /// Backing store for the injected manager; it stays null until the container sets the
        /// property below.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<MainPagePlaceItemViewModel> _MainPagePlaceItemViewModelManager;
        
        /// <summary>
        /// The IOC container resolves this under the name "MainPagePlaceItem" and writes it through
        /// the setter.
        /// </summary>
        [uFrame.IOC.Inject("MainPagePlaceItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<MainPagePlaceItemViewModel> MainPagePlaceItemViewModelManager
        {
            get
            {
                return this._MainPagePlaceItemViewModelManager;
            }
            set
            {
                this._MainPagePlaceItemViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Reads straight from the manager, so reading it before injection throws a
        /// NullReferenceException.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MainPagePlaceItemViewModel> MainPagePlaceItemViewModels
        {
            get
            {
                return this.MainPagePlaceItemViewModelManager.ViewModels;
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }

        public virtual void InitializeMainPagePlaceItem(MainPagePlaceItemViewModel viewModel)
        {
            this.MainPagePlaceItemViewModelManager.Add(viewModel);
        }
        
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The base step runs before registration. The cast throws InvalidCastException if a
            // view model of another type reaches this controller.
            this.InitializeMainPagePlaceItem(((MainPagePlaceItemViewModel)(viewModel)));
        }
        
        public virtual MainPagePlaceItemViewModel CreateMainPagePlaceItem()
        {
            // A new GUID string per call serves as the identifier handed to Create. The cast fails
            // if Create returns a different view model type.
            var viewModel = ((MainPagePlaceItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            // Passing the controller's event aggregator gives the new view model the same
            // aggregator as the controller.
            return new MainPagePlaceItemViewModel(this.EventAggregator);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            // The argument is typed only as ViewModel, so removal goes through the non-generic
            // manager interface.
            base.DisposingViewModel(viewModel);
            ((uFrame.MVVM.ViewModels.IViewModelManager)(this.MainPagePlaceItemViewModelManager)).Remove(viewModel);
        }
    }
}
