/*
 * Handles the single GetUserGrade command of UserGradeGuiViewModel. Initialize casts the view
 * model and calls InitializeUserGradeGui, which points the command at GetUserGradeHandler and adds
 * the view model to the injected manager. DisposingViewModel removes it again, which keeps
 * UserGradeGuiViewModels in step with the live view models. The handler forwards the sender to the
 * empty virtual GetUserGrade for a subclass to override.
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
	public class UserGradeGuiControllerBase : Controller {
	
		private uFrame.MVVM.ViewModels.IViewModelManager<UserGradeGuiViewModel> _UserGradeGuiViewModelManager;
		
		[Inject("UserGradeGui")]
		public uFrame.MVVM.ViewModels.IViewModelManager<UserGradeGuiViewModel> UserGradeGuiViewModelManager {
			get { return this._UserGradeGuiViewModelManager; }
			set { this._UserGradeGuiViewModelManager = value; }
		}
		
		public IEnumerable<UserGradeGuiViewModel> UserGradeGuiViewModels {
			get {
				return UserGradeGuiViewModelManager.ViewModels;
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
			this.InitializeUserGradeGui(((UserGradeGuiViewModel)(viewModel)));
		}
		
		public virtual UserGradeGuiViewModel CreateUserGradeGui() {
			return ((UserGradeGuiViewModel)(this.Create(Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
			return new UserGradeGuiViewModel(EventAggregator);
		}
		
		/// <summary>
		/// Overrides should call this base version, since it both binds the command and registers
		/// the view model; skipping it leaves the command unbound by this controller and the view
		/// model outside the manager.
		/// </summary>
		public virtual void InitializeUserGradeGui(UserGradeGuiViewModel viewModel) {
			viewModel.GetUserGrade.Action = this.GetUserGradeHandler;
			this.UserGradeGuiViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
			this.UserGradeGuiViewModelManager.Remove(viewModel);
		}
		
		public virtual void GetUserGrade(UserGradeGuiViewModel viewModel) {
		}
		
		public virtual void GetUserGradeHandler(GetUserGradeCommand command) {
			this.GetUserGrade((command.Sender as UserGradeGuiViewModel));
		}
	}
}
