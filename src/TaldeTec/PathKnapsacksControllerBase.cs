/*
 * Generated base controller for PathKnapsacks view models. InitializePathKnapsacks hooks the view
 * model's GetKnapsacks command to GetKnapsacksHandler and adds the view model to the injected
 * "PathKnapsacks" manager, and DisposingViewModel removes it. Unlike the Knapsacks controller, the
 * handler passes only the sender to the virtual GetKnapsacks, which is empty here for a subclass
 * to fill.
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
    public class PathKnapsacksControllerBase : uFrame.MVVM.Controller {
        private IViewModelManager<PathKnapsacksViewModel> _PathKnapsacksViewModelManager;
        /// <summary>
        /// Injected under the "PathKnapsacks" name; PathKnapsacksViewModels enumerates its current
        /// contents.
        /// </summary>
        [uFrame.IOC.Inject("PathKnapsacks")]
        public IViewModelManager<PathKnapsacksViewModel> PathKnapsacksViewModelManager {
            get {
                return this._PathKnapsacksViewModelManager;
            }
            set {
                this._PathKnapsacksViewModelManager = value;
            }
        }
        public IEnumerable<PathKnapsacksViewModel> PathKnapsacksViewModels {
            get {
                return this.PathKnapsacksViewModelManager.ViewModels;
            }
        }
        public override void Setup() {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializePathKnapsacks((viewModel as PathKnapsacksViewModel));
        }
        public virtual PathKnapsacksViewModel CreatePathKnapsacks() {
            // Uses a new GUID string as the identifier on every call.
            return (this.Create(System.Guid.NewGuid().ToString()) as PathKnapsacksViewModel);
        }
        public override ViewModel CreateEmpty() {
            return new PathKnapsacksViewModel(this.EventAggregator);
        }
        public virtual void InitializePathKnapsacks(PathKnapsacksViewModel viewModel) {
            viewModel.GetKnapsacks.Action = this.GetKnapsacksHandler;
            this.PathKnapsacksViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.PathKnapsacksViewModelManager.Remove(viewModel);
        }
        public virtual void GetKnapsacks(PathKnapsacksViewModel viewModel) {
        }
        public virtual void GetKnapsacksHandler(GetKnapsacksCommand command) {
            // A sender that is not a PathKnapsacksViewModel arrives as null through the 'as' cast.
            this.GetKnapsacks((command.Sender as PathKnapsacksViewModel));
        }
    }
}
