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
    public partial class ScenicAtlasGuiControllerBase : uFrame.MVVM.Controller {
        
        private uFrame.MVVM.ViewModels.IViewModelManager<ScenicAtlasGuiViewModel> _ScenicAtlasGuiViewModelManager;

        /// <summary>
        /// Injected under the "ScenicAtlasGui" key and tracks every live view model of this type.
        /// </summary>
        [uFrame.IOC.Inject("ScenicAtlasGui")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ScenicAtlasGuiViewModel> ScenicAtlasGuiViewModelManager {
            get {
                return this._ScenicAtlasGuiViewModelManager;
            }
            set {
                this._ScenicAtlasGuiViewModelManager = value;
            }
        }

        /// <summary>
        /// Enumerates the managed view models. This requires the injected manager.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ScenicAtlasGuiViewModel> ScenicAtlasGuiViewModels {
            get {
                return this.ScenicAtlasGuiViewModelManager.ViewModels;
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
            this.InitializeScenicAtlasGui(((ScenicAtlasGuiViewModel)(viewModel)));
        }

        /// <summary>
        /// Create a ScenicAtlasGuiViewModel with a auto generated identifier.
        /// </summary>
        /// <returns>The newly created ScenicAtlasGuiViewModel</returns>
        public virtual ScenicAtlasGuiViewModel CreateScenicAtlasGui() {
            // A new GUID identifier is used for each created view model.
            return ((ScenicAtlasGuiViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        /// <summary>
        /// Builds an unregistered instance on the controller's event aggregator.
        /// </summary>
        public override ViewModel CreateEmpty() {
            return new ScenicAtlasGuiViewModel(this.EventAggregator);
        }

        /// <summary>
        /// Initialize the ScenicAtlasGuiViewModel
        /// </summary>
        /// <param name="viewModel">The viewmodel to inititalize</param>
        public virtual void InitializeScenicAtlasGui(ScenicAtlasGuiViewModel viewModel) {
            // Wires both commands to this controller's handlers.
            viewModel.GetAtlas.Action = this.GetAtlasHandler;
            viewModel.Like.Action = this.LikeHandler;
            // Registration makes the view model visible through ScenicAtlasGuiViewModels.
            this.ScenicAtlasGuiViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// Disposing ScenicAtlasGui
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel) {
            // Unregisters the view model on disposal.
            base.DisposingViewModel(viewModel);
            this.ScenicAtlasGuiViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Callback / Implementation for GetAtlas command
        /// </summary>
        /// <param name="viewModel">The vm.</param>
        public virtual void GetAtlas(ScenicAtlasGuiViewModel viewModel) {
        }

        /// <summary>
        /// Callback / Implementation for Like command
        /// </summary>
        /// <param name="viewModel">The vm.</param>
        public virtual void Like(ScenicAtlasGuiViewModel viewModel) {
        }

        /// <summary>
        /// Callback / Handler for GetAtlasCommand
        /// </summary>
        /// <param name="command">The command.</param>
        public virtual void GetAtlasHandler(GetAtlasCommand command) {
            // A sender of another type arrives as null, because of the "as" cast.
            this.GetAtlas((command.Sender as ScenicAtlasGuiViewModel));
        }

        /// <summary>
        /// Callback / Handler for LikeCommand
        /// </summary>
        /// <param name="command">The command.</param>
        public virtual void LikeHandler(LikeCommand command) {
            // A sender of another type arrives as null, because of the "as" cast.
            this.Like((command.Sender as ScenicAtlasGuiViewModel));
        }
    }
}
