/*
 * Dispatches the ClickSign and GetUserSign commands of UserSignViewModel instances. Initialize
 * casts each incoming view model and calls InitializeUserSign, which assigns both command actions
 * and adds the view model to the injected manager, and DisposingViewModel removes it again. Each
 * handler casts the command sender and calls a matching empty virtual method, so the actual
 * behaviour lives in a subclass override.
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
	public class UserSignControllerBase : Controller {
	
		private uFrame.MVVM.ViewModels.IViewModelManager<UserSignViewModel> _UserSignViewModelManager;
		
		[Inject("UserSign")]
		public uFrame.MVVM.ViewModels.IViewModelManager<UserSignViewModel> UserSignViewModelManager {
			get { return this._UserSignViewModelManager; }
			set { this._UserSignViewModelManager = value; }
		}
		
		public IEnumerable<UserSignViewModel> UserSignViewModels {
			get {
				return UserSignViewModelManager.ViewModels;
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
			this.InitializeUserSign(((UserSignViewModel)(viewModel)));
		}
		
		public virtual UserSignViewModel CreateUserSign() {
			// Each call generates a fresh GUID string as the identifier handed to the inherited
			// Create.
			return ((UserSignViewModel)(this.Create(Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
			return new UserSignViewModel(EventAggregator);
		}
		
		public virtual void InitializeUserSign(UserSignViewModel viewModel) {
			viewModel.ClickSign.Action = this.ClickSignHandler;
			viewModel.GetUserSign.Action = this.GetUserSignHandler;
			this.UserSignViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			// The base Controller cleanup runs first, and only then does the view model leave
			// UserSignViewModels.
			base.DisposingViewModel(viewModel);
			this.UserSignViewModelManager.Remove(viewModel);
		}
		
		public virtual void ClickSign(UserSignViewModel viewModel) {
		}
		
		public virtual void GetUserSign(UserSignViewModel viewModel) {
		}
		
		public virtual void ClickSignHandler(ClickSignCommand command) {
			this.ClickSign((command.Sender as UserSignViewModel));
		}
		
		public virtual void GetUserSignHandler(GetUserSignCommand command) {
			this.GetUserSign((command.Sender as UserSignViewModel));
		}
	}
}
