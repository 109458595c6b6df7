/*
 * Drives third-party login through ShareService. The WeChat and QQ commands start authorization
 * only after the user has agreed to the terms, which is tracked from LoginAgreeEvent, while the
 * Weibo command starts it directly. The chosen platform is remembered in thirdLoginType so the
 * success callback knows which account type the returned string belongs to. That string is checked
 * with UserService: an unknown account opens the phone-binding GUI, and a known one logs in with
 * its stored platform token and publishes a LoginEvent.
 */
namespace TaldeTec
{
	using UnityEngine;
	using uFrame.IOC;
	using uFrame.MVVM;
	using uFrame.MVVM.Views;
	using uFrame.Logging;
	using uFrame.Kernel;
	using uFrame.MVVM.Commands;
	using uFrame.MVVM.Events;
	using uFrame.MVVM.Services;
	using UniRx;
	using FensaBex.Common;
	public class ThirdLoginController : ThirdLoginControllerBase
    {
        #region Injected Properties

        /// <summary>
        /// Injected Type: UserService
        /// </summary>
        [Inject]
        public UserService UserService;

        #endregion

        /// <summary>
        /// Set just before each authorization request and read later in LoginSuccess, so it
        /// reflects the most recent request.
        /// </summary>
        private ThirdLoginType thirdLoginType;
        
        /// <summary>
        /// Starts as true, so the login buttons work until a LoginAgreeEvent reports false.
        /// </summary>
        private bool isAgree=true;

        public override void InitializeThirdLogin(ThirdLoginViewModel viewModel)
        {
            base.InitializeThirdLogin(viewModel);
            
            // The three ShareService callbacks are attached here; success continues the login
            // flow, while fail and cancel only log.
            ShareService.Instance.LoginSuccess += LoginSuccess;
            ShareService.Instance.LoginFail += LoginFail;
            ShareService.Instance.LoginCancel += LoginCancel;
            
            this.OnEvent<LoginAgreeEvent>().Subscribe(LoginAgreeEvents);
            
        }

        public override void LoginWX(ThirdLoginViewModel viewModel)
        {
            base.LoginWX(viewModel);
            
            if (isAgree)
            {
                thirdLoginType = ThirdLoginType.WeChat;
                ShareService.Instance.SetAuthorize(cn.sharesdk.unity3d.PlatformType.WeChat);
            }
            else
            {
                ShowIsAgree();
            }
            
        }
        public override void LoginQQ(ThirdLoginViewModel viewModel)
        {
            base.LoginQQ(viewModel);
            if (isAgree)
            {
                thirdLoginType = ThirdLoginType.QQ;
                ShareService.Instance.SetAuthorize(cn.sharesdk.unity3d.PlatformType.QQ);
            }
            else
            {
                ShowIsAgree();
            }
        }

        private static void ShowIsAgree()
        {
            // The toast asks the user to accept the user agreement and privacy policy first.
            Toast.Instance.ShowMessage("请先同意《用户协议》和《隐私政策》");
        }

        private void LoginAgreeEvents(LoginAgreeEvent evt)
        {
            isAgree = evt.IsAgree;
        }
	
        public override void LoginWEIBO(ThirdLoginViewModel viewModel)
        {
            base.LoginWEIBO(viewModel);
            
            thirdLoginType = ThirdLoginType.SinaWeibo;
            ShareService.Instance.SetAuthorize(cn.sharesdk.unity3d.PlatformType.SinaWeibo);
        }

        //授权成功回调  
        private void LoginSuccess(string js)
        {
            Debug.Log("js="+js);
					
            IsExistLogin(thirdLoginType,js);
        }
        //授权失败回调  
        private void LoginFail(string js)
        {
            Debug.Log("js="+js);
        }
        //授权取消回调  
        private void LoginCancel(string js)
        {
            Debug.Log("js="+js);
        }

        private async void IsExistLogin(ThirdLoginType type,string token)
        {
            var thirdUser=await UserService.CheckThirdLogin(type, token);
            if (thirdUser == null)
            {
                // The integer value of the platform enum and the token are passed as strings to
                // the phone-binding GUI.
                GuiManager.Instance.Open<BindPhoneGui>(((int)type).ToString(),token);
            }
            else
            {
                var realToken = "";
                // The login uses the token stored on the returned user for the platform that was
                // just authorized, not the string from the callback.
                switch (type)
                {
                    case ThirdLoginType.QQ:
                        realToken = thirdUser.QQToken;
                        break;
                    case ThirdLoginType.WeChat:
                        realToken = thirdUser.WeChatToken;
                        break;
                    case ThirdLoginType.SinaWeibo:
                        realToken = thirdUser.SinaWeiboToken;
                        break;
                }
                var UserName = thirdUser.UserName;
                var result=await UserService.LoginByThirdToken(UserName, realToken);

                this.Publish(new LoginEvent() {IsSuccess = result.IsSuccess});
            }
        }
    }
}
