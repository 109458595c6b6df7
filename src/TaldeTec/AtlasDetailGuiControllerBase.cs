using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Serialization;
using UnityEngine;
using uFrame.MVVM.Events;


namespace TaldeTec {
    public partial class AtlasDetailGuiControllerBase : uFrame.MVVM.Controller {
        
        /// <summary>
        /// Injected under the "AtlasDetailGui" key and used to track every live view model of this
        /// type.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<AtlasDetailGuiViewModel> _AtlasDetailGuiViewModelManager;

        [uFrame.IOC.Inject("AtlasDetailGui")]
        public uFrame.MVVM.ViewModels.IViewModelManager<AtlasDetailGuiViewModel> AtlasDetailGuiViewModelManager {
            get {
                return this._AtlasDetailGuiViewModelManager;
            }
            set {
                this._AtlasDetailGuiViewModelManager = value;
            }
        }

        /// <summary>
        /// Enumerates the managed view models. This requires the manager to have been injected.
        /// </summary>
        public System.Collections.Generic.IEnumerable<AtlasDetailGuiViewModel> AtlasDetailGuiViewModels {
            get {
                return this.AtlasDetailGuiViewModelManager.ViewModels;
            }
        }

        public override void Setup() {
            base.Setup();
        }

        /// <summary>
        /// The base runs first, then the commands are wired and the view model is registered.
        /// </summary>
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeAtlasDetailGui(((AtlasDetailGuiViewModel)(viewModel)));
        }

        /// <summary>
        /// Create a AtlasDetailGuiViewModel with a auto generated identifier.
        /// </summary>
        /// <returns>The newly created AtlasDetailGuiViewModel</returns>
        public virtual AtlasDetailGuiViewModel CreateAtlasDetailGui() {
            // Each call gets a new GUID as its identifier, so identifiers never collide.
            return ((AtlasDetailGuiViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        /// <summary>
        /// Builds an unregistered instance that shares the controller's event aggregator.
        /// </summary>
        public override ViewModel CreateEmpty() {
            return new AtlasDetailGuiViewModel(this.EventAggregator);
        }

        /// <summary>
        /// Initialize the AtlasDetailGuiViewModel
        /// </summary>
        /// <param name="viewModel">The viewmodel to inititalize</param>
        public virtual void InitializeAtlasDetailGui(AtlasDetailGuiViewModel viewModel) {
            // Routes the view model's commands to this controller's handlers.
            viewModel.GetAtlas.Action = this.GetAtlasHandler;
            viewModel.Save.Action = this.SaveHandler;
            // Registration makes the view model visible through AtlasDetailGuiViewModels.
            this.AtlasDetailGuiViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// Disposing AtlasDetailGui
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel) {
            // Unregisters the view model so the manager no longer lists it.
            base.DisposingViewModel(viewModel);
            this.AtlasDetailGuiViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Callback / Implementation for GetAtlas command
        /// </summary>
        /// <param name="viewModel">The vm.</param>
        public virtual void GetAtlas(AtlasDetailGuiViewModel viewModel) {
        }

        /// <summary>
        /// Callback / Implementation for Save command
        /// </summary>
        /// <param name="viewModel">The vm.</param>
        public virtual void Save(AtlasDetailGuiViewModel viewModel) {
        }

        /// <summary>
        /// Callback / Handler for GetAtlasCommand
        /// </summary>
        /// <param name="command">The command.</param>
        public virtual void GetAtlasHandler(GetAtlasCommand command) {
            // The sender is cast with "as", so a sender of another type arrives as null.
            this.GetAtlas(command.Sender as AtlasDetailGuiViewModel);
        }

        /// <summary>
        /// Callback / Handler for SaveCommand
        /// </summary>
        /// <param name="command">The command.</param>
        public virtual void SaveHandler(SaveCommand command) {
            // The sender is cast with "as", so a sender of another type arrives as null.
            this.Save(command.Sender as AtlasDetailGuiViewModel);
        }
    }
}
