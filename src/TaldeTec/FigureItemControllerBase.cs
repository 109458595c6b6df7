/*
 * Generated base controller for FigureItem view models. Initialize attaches each view model's
 * SetCheck command to SetCheckHandler and registers it with the injected "FigureItem" manager, and
 * DisposingViewModel removes it. The handler passes the command's sender and integer argument to
 * the virtual SetCheck, which the concrete controller overrides.
 */
using System.Collections.Generic;
using System;
using uFrame.Attributes;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.ECS;
using Invert.uFrame.ECS;
namespace TaldeTec
{
    public class FigureItemControllerBase : uFrame.MVVM.Controller {
        private IViewModelManager<FigureItemViewModel> _FigureItemViewModelManager;
        /// <summary>
        /// Injected by name; FigureItemViewModels enumerates its current contents.
        /// </summary>
        [uFrame.IOC.Inject("FigureItem")]
        public IViewModelManager<FigureItemViewModel> FigureItemViewModelManager {
            get {
                return this._FigureItemViewModelManager;
            }
            set {
                this._FigureItemViewModelManager = value;
            }
        }
        public IEnumerable<FigureItemViewModel> FigureItemViewModels {
            get {
                return this.FigureItemViewModelManager.ViewModels;
            }
        }
        public override void Setup() {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeFigureItem((viewModel as FigureItemViewModel));
        }
        public virtual FigureItemViewModel CreateFigureItem() {
            // Each call uses a new GUID string as the identifier, giving a distinct view model.
            return (this.Create(System.Guid.NewGuid().ToString()) as FigureItemViewModel);
        }
        /// <summary>
        /// Builds a bare view model that shares this controller's event aggregator.
        /// </summary>
        public override ViewModel CreateEmpty() {
            return new FigureItemViewModel(this.EventAggregator);
        }
        public virtual void InitializeFigureItem(FigureItemViewModel viewModel) {
            viewModel.SetCheck.Action = this.SetCheckHandler;
            this.FigureItemViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.FigureItemViewModelManager.Remove(viewModel);
        }
        public virtual void SetCheckHandler(SetCheckCommand command) {
            // A sender of another type arrives in SetCheck as null through the 'as' cast.
            this.SetCheck((command.Sender as FigureItemViewModel), command.Argument);
        }
        public virtual void SetCheck(FigureItemViewModel viewModel, int arg) {
        }
    }
}
