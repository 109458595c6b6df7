/*
 * Connects GradeTaskItemViewModel instances to two commands, ClickGradeTask and GetGradeTasks.
 * InitializeGradeTaskItem binds both command actions to this controller's handlers and adds the
 * view model to the injected manager, and DisposingViewModel takes it out, so
 * GradeTaskItemViewModels lists only view models that have been initialized and not yet disposed.
 * Each handler casts the command's sender and forwards it to an empty virtual method that
 * subclasses override.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;
using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec {
	public class GradeTaskItemControllerBase : Controller {
	
		private uFrame.MVVM.ViewModels.IViewModelManager<GradeTaskItemViewModel> _GradeTaskItemViewModelManager;
		
		[Inject("GradeTaskItem")]
		public uFrame.MVVM.ViewModels.IViewModelManager<GradeTaskItemViewModel> GradeTaskItemViewModelManager {
			get { return this._GradeTaskItemViewModelManager; }
			set { this._GradeTaskItemViewModelManager = value; }
		}
		
		public IEnumerable<GradeTaskItemViewModel> GradeTaskItemViewModels {
			get {
				return GradeTaskItemViewModelManager.ViewModels;
			}
		}
		
		/// <summary>
		/// Set all event handlers here
		/// </summary>
		public override void Setup() {
			base.Setup();
		}
		
		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.Initialize(viewModel);
			this.InitializeGradeTaskItem(((GradeTaskItemViewModel)(viewModel)));
		}
		
		public virtual GradeTaskItemViewModel CreateGradeTaskItem() {
			// Passes a newly generated GUID string to the inherited Create as the identifier, so
			// no two calls share an identifier, then casts the result to GradeTaskItemViewModel.
			return ((GradeTaskItemViewModel)(this.Create(Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
			return new GradeTaskItemViewModel(EventAggregator);
		}
		
		public virtual void InitializeGradeTaskItem(GradeTaskItemViewModel viewModel) {
			viewModel.ClickGradeTask.Action = this.ClickGradeTaskHandler;
			viewModel.GetGradeTasks.Action = this.GetGradeTasksHandler;
			this.GradeTaskItemViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
			this.GradeTaskItemViewModelManager.Remove(viewModel);
		}
		
		public virtual void ClickGradeTask(GradeTaskItemViewModel viewModel) {
		}
		
		public virtual void GetGradeTasks(GradeTaskItemViewModel viewModel) {
		}
		
		public virtual void ClickGradeTaskHandler(ClickGradeTaskCommand command) {
			// The as-cast yields null when the sender is not a GradeTaskItemViewModel, and that
			// null is passed on unchanged.
			this.ClickGradeTask((command.Sender as GradeTaskItemViewModel));
		}
		
		public virtual void GetGradeTasksHandler(GetGradeTasksCommand command) {
			this.GetGradeTasks((command.Sender as GradeTaskItemViewModel));
		}
	}
}
