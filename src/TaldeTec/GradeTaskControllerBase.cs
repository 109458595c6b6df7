/*
 * Wires each GradeTaskViewModel to this controller: Initialize casts the incoming view model and
 * hands it to InitializeGradeTask, which points its GetGradeTask command at GetGradeTaskHandler
 * and registers it with the injected manager, and DisposingViewModel removes it again. The handler
 * unwraps the command's sender and calls the empty virtual GetGradeTask, which a subclass
 * overrides to do the work. The manager is the shared state: GradeTaskViewModels reads from it, so
 * it must be injected before any of these members run.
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
	public class GradeTaskControllerBase : Controller {
	
		private uFrame.MVVM.ViewModels.IViewModelManager<GradeTaskViewModel> _GradeTaskViewModelManager;
		
		[Inject("GradeTask")]
		public uFrame.MVVM.ViewModels.IViewModelManager<GradeTaskViewModel> GradeTaskViewModelManager {
			get { return this._GradeTaskViewModelManager; }
			set { this._GradeTaskViewModelManager = value; }
		}
		
		public IEnumerable<GradeTaskViewModel> GradeTaskViewModels {
			get {
				return GradeTaskViewModelManager.ViewModels;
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
			// Throws InvalidCastException if a view model of another type arrives here.
			this.InitializeGradeTask(((GradeTaskViewModel)(viewModel)));
		}
		
		public virtual GradeTaskViewModel CreateGradeTask() {
			return ((GradeTaskViewModel)(this.Create(Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
			return new GradeTaskViewModel(EventAggregator);
		}
		
		public virtual void InitializeGradeTask(GradeTaskViewModel viewModel) {
			viewModel.GetGradeTask.Action = this.GetGradeTaskHandler;
			this.GradeTaskViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
			this.GradeTaskViewModelManager.Remove(viewModel);
		}
		
		public virtual void GetGradeTask(GradeTaskViewModel viewModel) {
		}
		
		public virtual void GetGradeTaskHandler(GetGradeTaskCommand command) {
			this.GetGradeTask((command.Sender as GradeTaskViewModel));
		}
	}
}
