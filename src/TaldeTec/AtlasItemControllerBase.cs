/*
 * Manages the lifecycle of AtlasItemViewModel instances in uFrame. It creates them with random
 * identifiers, attaches their ClickPicture command to a handler, and keeps an injected view model
 * manager in step as models are initialized and disposed. A command fired on a view model goes to
 * ClickPictureHandler, which casts the sender back and calls the overridable ClickPicture.
 * ClickPicture is empty here. The command only has an action after Initialize has run for that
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
    public partial class AtlasItemControllerBase : uFrame.MVVM.Controller {
        
        /// <summary>
        /// Backing field for the injected manager. It stays null until injection sets it.
        /// </summary>
        private uFrame.MVVM.ViewModels.IViewModelManager<AtlasItemViewModel> _AtlasItemViewModelManager;

        /// <summary>
        /// Injected under the key "AtlasItem". Every member that reaches the manager dereferences
        /// it, so using the controller before injection throws a NullReferenceException.
        /// </summary>
        [uFrame.IOC.Inject("AtlasItem")]
        public uFrame.MVVM.ViewModels.IViewModelManager<AtlasItemViewModel> AtlasItemViewModelManager {
            get {
                return this._AtlasItemViewModelManager;
            }
            set {
                this._AtlasItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<AtlasItemViewModel> AtlasItemViewModels {
            get {
                // Returns the manager's own collection, so it reflects every later Add and Remove.
                return this.AtlasItemViewModelManager.ViewModels;
            }
        }

        public override void Setup() {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            // The cast is direct, so a view model of another type throws an InvalidCastException
            // instead of being skipped.
            this.InitializeAtlasItem(((AtlasItemViewModel)(viewModel)));
        }

        /// <summary>
        /// Create a AtlasItemViewModel with a auto generated identifier.
        /// </summary>
        /// <returns>The newly created AtlasItemViewModel</returns>
        public virtual AtlasItemViewModel CreateAtlasItem() {
            // A fresh Guid string gives each call its own identifier.
            return ((AtlasItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty() {
            // The new model shares this controller's event aggregator.
            return new AtlasItemViewModel(this.EventAggregator);
        }

        /// <summary>
        /// Initialize the AtlasItemViewModel
        /// </summary>
        /// <param name="viewModel">The viewmodel to inititalize</param>
        public virtual void InitializeAtlasItem(AtlasItemViewModel viewModel) {
                // Without this assignment, executing ClickPicture on the model reaches no handler.
                viewModel.ClickPicture.Action = this.ClickPictureHandler;
            // Adding after wiring means every model listed in AtlasItemViewModels already has its
            // command attached.
            this.AtlasItemViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// Disposing AtlasItem
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            // Keeps disposed models out of AtlasItemViewModels.
            this.AtlasItemViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Callback / Implementation for ClickPicture command
        /// </summary>
        /// <param name="viewModel">The vm.</param>
        public virtual void ClickPicture(AtlasItemViewModel viewModel) {
        }

        /// <summary>
        /// Callback / Handler for ClickPictureCommand
        /// </summary>
        /// <param name="command">The command.</param>
        public virtual void ClickPictureHandler(ClickPictureCommand command) {
            // The "as" cast yields null when the sender is not an AtlasItemViewModel, and
            // ClickPicture then receives null.
            this.ClickPicture((command.Sender as AtlasItemViewModel));
        }
    }
}
