/*
 * Generated base controller for Knapsacks view models. InitializeKnapsacks binds the GetKnapsacks
 * and ChangeFigures commands to their handlers and registers the view model with the injected
 * "Knapsacks" manager, and DisposingViewModel unregisters it. Each handler forwards the command's
 * sender and integer argument to a virtual method that is empty here, so the concrete controller
 * supplies the behaviour.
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
    public class KnapsacksControllerBase : uFrame.MVVM.Controller {
        private IViewModelManager<KnapsacksViewModel> _KnapsacksViewModelManager;
        /// <summary>
        /// Injected under the "Knapsacks" name; KnapsacksViewModels enumerates its current
        /// contents.
        /// </summary>
        [uFrame.IOC.Inject("Knapsacks")]
        public IViewModelManager<KnapsacksViewModel> KnapsacksViewModelManager {
            get {
                return this._KnapsacksViewModelManager;
            }
            set {
                this._KnapsacksViewModelManager = value;
            }
        }
        public IEnumerable<KnapsacksViewModel> KnapsacksViewModels {
            get {
                return this.KnapsacksViewModelManager.ViewModels;
            }
        }
        public override void Setup() {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeKnapsacks((viewModel as KnapsacksViewModel));
        }
        public virtual KnapsacksViewModel CreateKnapsacks() {
            // A fresh GUID string identifier on each call keeps every created view model distinct.
            return (this.Create(System.Guid.NewGuid().ToString()) as KnapsacksViewModel);
        }
        public override ViewModel CreateEmpty() {
            return new KnapsacksViewModel(this.EventAggregator);
        }
        public virtual void InitializeKnapsacks(KnapsacksViewModel viewModel) {
            // Both commands route here, so a view can request either a full load or only a tab
            // change.
            viewModel.GetKnapsacks.Action = this.GetKnapsacksHandler;
            viewModel.ChangeFigures.Action = this.ChangeFiguresHandler;
            this.KnapsacksViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.KnapsacksViewModelManager.Remove(viewModel);
        }
        public virtual void GetKnapsacksHandler(GetKnapsacksCommand command) {
            // The concrete controller reads the integer argument as the tab type. A sender of
            // another type reaches GetKnapsacks as null.
            this.GetKnapsacks((command.Sender as KnapsacksViewModel), command.Argument);
        }
        public virtual void ChangeFiguresHandler(ChangeFiguresCommand command) {
            this.ChangeFigures((command.Sender as KnapsacksViewModel), command.Argument);
        }
        public virtual void GetKnapsacks(KnapsacksViewModel viewModel, int arg) {
        }
        public virtual void ChangeFigures(KnapsacksViewModel viewModel, int arg) {
        }
    }
}
