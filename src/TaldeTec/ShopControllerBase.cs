using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
namespace TaldeTec {
    public class SellItemControllerBase : Controller {
        
        /// <summary>
        /// Set by injection under the name "SellItem"; it is null until the container injects it.
        /// </summary>
        private IViewModelManager<SellItemViewModel> _SellItemViewModelManager;
        
        /// <summary>
        /// The view model manager facilitates keeping track of view model instances.
        /// </summary>
        [Inject("SellItem")]
        public IViewModelManager<SellItemViewModel> SellItemViewModelManager {
            get { return _SellItemViewModelManager; }
            set { _SellItemViewModelManager = value; }
        }
        
        /// <summary>
        /// Strongly typed property to access the list of view models managed by the view model manager.
        /// </summary>
        public IEnumerable<SellItemViewModel> SellItemViewModels {
            get { return SellItemViewModelManager.ViewModels; }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// Called by the framework after a view model has been set up.
        /// </summary>
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            // The cast throws if the view model is not a SellItemViewModel.
            InitializeSellItem((SellItemViewModel)viewModel);
        }
        
        /// <summary>
        /// Creates a new ViewModel with the specified type SellItemViewModel fills it with data.
        /// </summary>
        public virtual SellItemViewModel CreateSellItem() {
            // Each view model gets a new GUID as its identifier, so two calls never share an
            // instance.
            return ((SellItemViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty() {
            // Builds an unregistered instance; it is added to the manager only when Initialize
            // runs.
            return new SellItemViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Called by the framework after a be a view model has been created.  This is the place to put
        /// any code that you want when ever a SellItemViewModel is created.
        /// </summary>
        public virtual void InitializeSellItem(SellItemViewModel viewModel) {
            // Registration here is what makes the instance appear in SellItemViewModels.
            SellItemViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            // The view model is removed from the manager so that disposed instances do not remain
            // in the list.
            base.DisposingViewModel(viewModel);
            ((IViewModelManager)SellItemViewModelManager).Remove(viewModel);
        }
    }
    
    public class ShopControllerBase : Controller {
        
        /// <summary>
        /// Injected under the name "Shop"; it follows the same lifecycle as the SellItem manager.
        /// </summary>
        private IViewModelManager<ShopViewModel> _ShopViewModelManager;
        
        /// <summary>
        /// The view model manager facilitates keeping track of view model instances.
        /// </summary>
        [Inject("Shop")]
        public IViewModelManager<ShopViewModel> ShopViewModelManager {
            get { return _ShopViewModelManager; }
            set { _ShopViewModelManager = value; }
        }
        
        /// <summary>
        /// Strongly typed property to access the list of view models managed by the view model manager.
        /// </summary>
        public IEnumerable<ShopViewModel> ShopViewModels {
            get { return ShopViewModelManager.ViewModels; }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// Called by the framework after a view model has been set up.
        /// </summary>
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            InitializeShop((ShopViewModel)viewModel);
        }
        
        /// <summary>
        /// Creates a new ViewModel with the specified type ShopViewModel fills it with data.
        /// </summary>
        public virtual ShopViewModel CreateShop() {
            // Each Shop view model also gets a new GUID as its identifier.
            return ((ShopViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty() {
            return new ShopViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Called by the framework after a view model has been created.  This is the place to put
        /// any code that you want when ever a ShopViewModel is created.
        /// </summary>
        public virtual void InitializeShop(ShopViewModel viewModel) {
            // Registering here makes the instance appear in ShopViewModels until it is disposed.
            ShopViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            ((IViewModelManager)ShopViewModelManager).Remove(viewModel);
        }
    }
}
