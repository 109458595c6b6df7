/*
 * Binds the GetUserInfo command of each UserInfoViewModel to this controller and tracks those view
 * models in the injected manager. Initialize casts the view model and calls InitializeUserInfo,
 * which sets the command action and adds the view model, and DisposingViewModel removes it.
 * GetUserInfoHandler passes the sender to the empty virtual GetUserInfo, which UserInfoController
 * overrides to fetch the data.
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
	public class UserInfoControllerBase : Controller {
	
		private uFrame.MVVM.ViewModels.IViewModelManager<UserInfoViewModel> _UserInfoViewModelManager;
		
		[Inject("UserInfo")]
		public uFrame.MVVM.ViewModels.IViewModelManager<UserInfoViewModel> UserInfoViewModelManager {
			get { return this._UserInfoViewModelManager; }
			set { this._UserInfoViewModelManager = value; }
		}
		
		public IEnumerable<UserInfoViewModel> UserInfoViewModels {
			get {
				return UserInfoViewModelManager.ViewModels;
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
			// An InvalidCastException is thrown here if the view model is not a UserInfoViewModel.
			this.InitializeUserInfo(((UserInfoViewModel)(viewModel)));
		}
		
		public virtual UserInfoViewModel CreateUserInfo() {
			return ((UserInfoViewModel)(this.Create(Guid.NewGuid().ToString())));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
			return new UserInfoViewModel(EventAggregator);
		}
		
		public virtual void InitializeUserInfo(UserInfoViewModel viewModel) {
			viewModel.GetUserInfo.Action = this.GetUserInfoHandler;
			this.UserInfoViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
			this.UserInfoViewModelManager.Remove(viewModel);
		}
		
		public virtual void GetUserInfo(UserInfoViewModel viewModel) {
		}
		
		public virtual void GetUserInfoHandler(GetUserInfoCommand command) {
			// A sender of another type becomes null through the as-cast and reaches GetUserInfo as
			// null.
			this.GetUserInfo((command.Sender as UserInfoViewModel));
		}
	}
}
