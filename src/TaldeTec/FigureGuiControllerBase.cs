/*
 * Generated base controller for FigureGui view models. Initialize wires each view model's
 * GetFigure command to this controller and adds it to the injected manager, and disposal removes
 * it again. The command handler forwards the command's sender to the virtual GetFigure, which does
 * nothing here and is overridden by the concrete controller.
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
    public class FigureGuiControllerBase : uFrame.MVVM.Controller {
        private IViewModelManager<FigureGuiViewModel> _FigureGuiViewModelManager;
        /// <summary>
        /// Injected under the "FigureGui" name; FigureGuiViewModels enumerates whatever this
        /// manager currently holds.
        /// </summary>
        [uFrame.IOC.Inject("FigureGui")]
        public IViewModelManager<FigureGuiViewModel> FigureGuiViewModelManager {
            get {
                return this._FigureGuiViewModelManager;
            }
            set {
                this._FigureGuiViewModelManager = value;
            }
        }
        public IEnumerable<FigureGuiViewModel> FigureGuiViewModels {
            get {
                return this.FigureGuiViewModelManager.ViewModels;
            }
        }
        public override void Setup() {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeFigureGui((viewModel as FigureGuiViewModel));
        }
        public virtual FigureGuiViewModel CreateFigureGui() {
            // Creates the view model under a new GUID string identifier, so every call yields a
            // distinct one.
            return (this.Create(System.Guid.NewGuid().ToString()) as FigureGuiViewModel);
        }
        public override ViewModel CreateEmpty() {
            return new FigureGuiViewModel(this.EventAggregator);
        }
        public virtual void InitializeFigureGui(FigureGuiViewModel viewModel) {
            viewModel.GetFigure.Action = this.GetFigureHandler;
            this.FigureGuiViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.FigureGuiViewModelManager.Remove(viewModel);
        }
        public virtual void GetFigure(FigureGuiViewModel viewModel) {
        }
        public virtual void GetFigureHandler(GetFigureCommand command) {
            // The 'as' cast passes null when Sender is not a FigureGuiViewModel.
            this.GetFigure((command.Sender as FigureGuiViewModel));
        }
    }
}
