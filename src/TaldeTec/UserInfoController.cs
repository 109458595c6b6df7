/*
 * Keeps the last initialized UserInfoViewModel filled with a nickname from UserInfoService and an
 * icon from ImageCacheService, and refetches both on login, logout and refresh events.
 */
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
	public class UserInfoController : UserInfoControllerBase
	{
		[Inject] public ImageCacheService ImageCacheService;
		[Inject] public UserInfoService UserInfoService;

		/// <summary>
		/// Set all event handlers here
		/// </summary>
		public override void Setup() {
			base.Setup();
			this.OnEvent<LoginEvent>().Subscribe(Login);
			this.OnEvent<LogoutEvent>().Subscribe(Logout);
			// All three subscriptions target the cached view model, so any such event that arrives
			// before InitializeUserInfo hits the null check in GetUserInfo and does nothing.
			this.OnEvent<RefreshUserInfoEvent>().Subscribe(p => { GetUserInfo(_userInfoViewModel); });
		}

		private UserInfoViewModel _userInfoViewModel;

		/// <summary>
		/// Set all initialization here
		/// </summary>
		public override void InitializeUserInfo(UserInfoViewModel viewModel)
		{
			base.InitializeUserInfo(viewModel);
			// This assignment must come before GetUserInfo, because the fetch returns early while
			// the field is still null.
			_userInfoViewModel = viewModel;
			GetUserInfo(viewModel);
		}

		public override async void GetUserInfo(UserInfoViewModel viewModel) {
			base.GetUserInfo(viewModel);
			if(_userInfoViewModel == null)
				return;
			var dto = await UserInfoService.GetPersonalInfoOutput();
			viewModel.UserNick = dto.Nickname;
			// The nickname is assigned before the icon request is awaited, so the nickname can
			// appear before the icon does.
			viewModel.Icon = await ImageCacheService.GetUserIcon();
		}

		private void Refresh()
		{
			GetUserInfo(_userInfoViewModel);
		}
		
		private void Login(LoginEvent evt)
		{
			Refresh();
		}
	        
		private void Logout(LogoutEvent evt)
		{
			Refresh();
		}
	}
}
