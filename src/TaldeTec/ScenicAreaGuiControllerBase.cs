/*
 * Manages the lifecycle of ScenicAreaGuiViewModel instances in uFrame. It creates them with random
 * identifiers, attaches their GetScenicArea command to a handler, and keeps an injected view model
 * manager in step as models are initialized and disposed. Executing the command calls
 * GetScenicAreaHandler, which casts the sender and forwards it to the overridable GetScenicArea.
 * GetScenicArea is empty here. The command only has an action after Initialize has run for that
 * model.
 */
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
    public partial class ScenicAreaGuiControllerBase : uFrame.MVVM.Controller {
        
        /// <summary>
        /// Backing field for the injected manager. It stays null until injection sets it.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<ScenicAreaGuiViewModel> _ScenicAreaGuiViewModelManager;

        /// <summary>
        /// Injected under the key "ScenicAreaGui". Members that use the manager throw a
        /// NullReferenceException if it was never injected.
        /// </summary>
        [uFrame.IOC.Inject("ScenicAreaGui")]
        public uFrame.MVVM.ViewModels.IViewModelManager<ScenicAreaGuiViewModel> ScenicAreaGuiViewModelManager {
            get {
                return this._ScenicAreaGuiViewModelManager;
            }
            set {
                this._ScenicAreaGuiViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<ScenicAreaGuiViewModel> ScenicAreaGuiViewModels {
            get {
                // Returns the manager's own collection, so it reflects later Add and Remove calls.
                return this.ScenicAreaGuiViewModelManager.ViewModels;
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            // A direct cast, so a model of another type throws an InvalidCastException.
            this.InitializeScenicAreaGui(((ScenicAreaGuiViewModel)(viewModel)));
        }

        /// <summary>
        /// Create a ScenicAreaGuiViewModel with a auto generated identifier.
        /// </summary>
        /// <returns>The newly created ScenicAreaGuiViewModel</returns>
        public virtual ScenicAreaGuiViewModel CreateScenicAreaGui() {
            // A new Guid string gives each created model its own identifier.
            return ((ScenicAreaGuiViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty() {
            // The new model shares this controller's event aggregator.
            return new ScenicAreaGuiViewModel(this.EventAggregator);
        }

        /// <summary>
        /// Initialize the ScenicAreaGuiViewModel
        /// </summary>
        /// <param name="viewModel">The viewmodel to inititalize</param>
        public virtual void InitializeScenicAreaGui(ScenicAreaGuiViewModel viewModel) {
            // Without this assignment the model's GetScenicArea command reaches no handler.
            viewModel.GetScenicArea.Action = this.GetScenicAreaHandler;
            // Registered after wiring, so listed models already have their command attached.
            this.ScenicAreaGuiViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// Disposing ScenicAreaGui
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Keeps disposed models out of ScenicAreaGuiViewModels.
            this.ScenicAreaGuiViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Callback / Implementation for GetScenicArea command
        /// </summary>
        /// <param name="viewModel">The vm.</param>
        public virtual void GetScenicArea(ScenicAreaGuiViewModel viewModel) {
        }

        /// <summary>
        /// Callback / Handler for GetScenicAreaCommand
        /// </summary>
        /// <param name="command">The command.</param>
        public virtual void GetScenicAreaHandler(GetScenicAreaCommand command) {
            // The "as" cast passes null to GetScenicArea when the sender is not a
            // ScenicAreaGuiViewModel.
            this.GetScenicArea((command.Sender as ScenicAreaGuiViewModel));
        }
    }
}
