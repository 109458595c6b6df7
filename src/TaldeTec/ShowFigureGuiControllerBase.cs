/*
 * Generated base controller for ShowFigureGui view models. InitializeShowFigureGui points the view
 * model's GetFigure command at GetFigureHandler and adds it to the injected "ShowFigureGui"
 * manager, while DisposingViewModel removes it. The handler passes the sender and the command's
 * integer argument to the virtual GetFigure, which is empty here, so a subclass decides what is
 * loaded.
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
    public class ShowFigureGuiControllerBase : uFrame.MVVM.Controller {
        private IViewModelManager<ShowFigureGuiViewModel> _ShowFigureGuiViewModelManager;
        /// <summary>
        /// Named injection; ShowFigureGuiViewModels enumerates whatever it holds at the time.
        /// </summary>
        [uFrame.IOC.Inject("ShowFigureGui")]
        public IViewModelManager<ShowFigureGuiViewModel> ShowFigureGuiViewModelManager {
            get {
                return this._ShowFigureGuiViewModelManager;
            }
            set {
                this._ShowFigureGuiViewModelManager = value;
            }
        }
        public IEnumerable<ShowFigureGuiViewModel> ShowFigureGuiViewModels {
            get {
                return this.ShowFigureGuiViewModelManager.ViewModels;
            }
        }
        public override void Setup() {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeShowFigureGui((viewModel as ShowFigureGuiViewModel));
        }
        public virtual ShowFigureGuiViewModel CreateShowFigureGui() {
            // Each call creates a view model under a new GUID string identifier.
            return (this.Create(System.Guid.NewGuid().ToString()) as ShowFigureGuiViewModel);
        }
        public override ViewModel CreateEmpty() {
            // Bare instance wired to this controller's event aggregator.
            return new ShowFigureGuiViewModel(this.EventAggregator);
        }
        public virtual void InitializeShowFigureGui(ShowFigureGuiViewModel viewModel) {
            viewModel.GetFigure.Action = this.GetFigureHandler;
            this.ShowFigureGuiViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.ShowFigureGuiViewModelManager.Remove(viewModel);
        }
        public virtual void GetFigureHandler(GetFigureCommand command) {
            // Unlike the FigureGui handler, this one also forwards command.Argument. A sender of
            // another type becomes null.
            this.GetFigure((command.Sender as ShowFigureGuiViewModel), command.Argument);
        }
        public virtual void GetFigure(ShowFigureGuiViewModel viewModel, int arg) {
        }
    }
}
