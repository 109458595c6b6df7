/*
 * Runs the login screen, where a toggle chooses between password login and SMS-code login, and the
 * agreement must be accepted before either. Button handlers validate the phone number and secret
 * locally, then hand off to a child LoginView or LoginByCodeView, whose result comes back as a
 * LoginEvent. On success the screen closes and opens MainGui, then routes to one follow-up: the
 * password-reset screen when a ForgetPasswordEvent has set isForget, otherwise the guide or role
 * creation. Services are resolved from the uFrame container in Init, so the handlers that use them
 * depend on Init having run.
 */
using DG.Tweening;
using FensaBex.Common;
using FensaBex.Common.Constant;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using System;
using System.Text.RegularExpressions;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Common = FensaBex.Common;

namespace TaldeTec
{
    public class LoginGui : Common.BaseGui
    {
        public SettingService SettingService;
        private PersonalInfoService PersonalInfoService;
        /// <summary>
        /// SetLoginMethod maps LoginByCode to the toggle being on and LoginByPassword to it being
        /// off. None leaves the toggle as it is.
        /// </summary>
        public enum LoginMethod
        {
            None,
            LoginByPassword,
            LoginByCode,
        }

        public LoginView LoginView;

        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            this._inputNumber = refs["Number"].GetComponent<InputField>();
            this._inputCode = refs["Code"].GetComponent<InputField>();
            this._inputPassword = refs["Password"].GetComponent<InputField>();
            this._loginBtnGo = refs["Login"];
            this._loginMethodToggle = refs["LoginMethodToggle"].GetComponent<Toggle>();
            this._loginMethodToggle.onValueChanged.AddListener(this.OnValueChange);
            Common.EventTriggerListener.Get(refs["Back"]).OnClick += this.Close_OnClick;
            Common.EventTriggerListener.Get(this._loginBtnGo).OnClick += this.Login_OnClick;
            Common.EventTriggerListener.Get(refs["ForgetPassword"]).OnClick += this.ForgetPassword_OnClick;
            Common.EventTriggerListener.Get(refs["Law"]).OnClick += this.Law_OnClick;
            Common.EventTriggerListener.Get(refs["Privacy"]).OnClick += this.Privacy_OnClick;
            agreeGameObject = refs["Agree"];
            agreeIcon = refs["Icon"];
            Common.EventTriggerListener.Get(agreeGameObject).OnClick += this.Agree_OnClick;
            // isAgree starts false, so the agreement icon begins hidden and both login paths
            // refuse to send until Agree_OnClick flips it.
            agreeIcon.SetActive(isAgree);
            this._loginView = GetComponentInChildren<LoginView>();
            this._loginByCodeView = GetComponentInChildren<LoginByCodeView>();

            this.OnEvent<LoginEvent>().Subscribe(this.HandleOnLoginEvent).DisposeWith(this);
            this.OnEvent<ForgetPasswordEvent>().Subscribe(this.OnForgetPasswordEvent).DisposeWith(this);


            SettingService = uFrame.Kernel.uFrameKernel.Container.Resolve<SettingService>();
            this.PersonalInfoService = uFrame.Kernel.uFrameKernel.Container.Resolve<PersonalInfoService>();

            // Not awaited, so the extra login panel may appear some time after Init returns.
            this.UpdateOtherUI();
        }
        InputField _inputCode;

        InputField _inputNumber;

        InputField _inputPassword;

        bool _isFromSignet = false;

        GameObject _loginBtnGo;

        Toggle _loginMethodToggle;

        LoginView _loginView;

        LoginByCodeView _loginByCodeView;
        private bool isForget = false;

        public override void SetArgs()
        {
            base.SetArgs();
            // The optional first argument prefills the phone field. A non-string argument becomes
            // null through the as cast.
            if (args.Length > 0)
            {
                this._inputNumber.text = args[0] as string;
            }
        }

        public override void Open()
        {
            base.Open();
            this.LoginView.OpenReset();
        }

        public void SetLoginMethod(LoginMethod loginMethod)
        {
            // Flips the toggle only when it disagrees with the request. Changing isOn raises
            // onValueChanged, so OnValueChange empties both secret fields. For example, asking for
            // LoginByCode while in password mode turns the toggle on and clears the code and
            // password inputs.
            if ((loginMethod == LoginMethod.LoginByCode && !this._loginMethodToggle.isOn) || (loginMethod == LoginMethod.LoginByPassword && this._loginMethodToggle.isOn))
            {
                this._loginMethodToggle.isOn = !this._loginMethodToggle.isOn;
            }
        }
        public void FromObtainSignet(int placeId)
        {
            this._isFromSignet = true;
        }

        public override void Close()
        {
            base.Close();
            Common.GuiManager.Instance.ReleaseGui(this);
            this.LoginView.StartAction();
            // _isFromSignet is set by FromObtainSignet and is not cleared here, so each later
            // Close of the same instance also takes this branch.
            if (this._isFromSignet)
            {
                this.ToObtainSignetGui();
            }
        }
        private async void UpdateOtherUI()
        {
            GameObjectRef r = GetComponent<GameObjectRef>();

            var service = uFrame.Kernel.uFrameKernel.Container.Resolve<CommonService>();
            var response = await service.GetCommonData();
            // A null response leaves only the built-in login options. The prefab is parented with
            // worldPositionStays false, so it keeps its own local layout under this screen.
            if (response != null && response.IOSFunction)
            {
                GameObject obj = GameObject.Instantiate(r["ThirdLoginGui"]);
                obj.transform.SetParent(transform, false);
            }
        }


        private void ToObtainSignetGui()
        {
        }

        private void OnValueChange(bool isOn)
        {
            // Runs on every toggle change, so neither method starts with text typed for the other.
            this._inputCode.text = "";
            this._inputPassword.text = "";
        }

        private void Close_OnClick(GameObject obj)
        {
            Common.GuiManager.Instance.Close(this);
        }

        private void ForgetPassword_OnClick(GameObject obj)
        {
            MonoBehaviour.print("忘记密码");
            Common.GuiManager.Instance.Open<ForgetPasswordGui>();
        }
        private void Law_OnClick(GameObject obj)
        {
            Common.GuiManager.Instance.Open<FensaBex.TaldeTec.View.LawGui>();
        }
        private void Privacy_OnClick(GameObject obj)
        {
            Common.GuiManager.Instance.Open<FensaBex.TaldeTec.View.PrivacyGui>();
        }
        private void Agree_OnClick(GameObject obj)
        {
            isAgree = !isAgree;
            agreeIcon.SetActive(isAgree);
            this.Publish(new LoginAgreeEvent { IsAgree = isAgree});
        }

        private void Login_OnClick(GameObject obj)
        {
            // Toggle on means SMS-code login and off means password login. The same state picks
            // the failure message in HandleOnLoginEvent.
            if (this._loginMethodToggle.isOn)
            {
                this.LoginByCode();
            }
            else
            {
                this.LoginByPassword();
            }
        }

        private void LoginByPassword()
        {
            string number = this._inputNumber.text;
            string password = this._inputPassword.text;

            // The agreement check comes first, so without it no field is validated and nothing is
            // sent.
            if (isAgree == false)
            {
                Common.Toast.Instance.ShowMessage("请先同意《用户协议》和《隐私政策》");
                return;
            }

            if (string.IsNullOrEmpty(number) || string.IsNullOrEmpty(password))
            {
                Common.Toast.Instance.ShowMessage("手机号或者密码不能为空");
                return;
            }

            if (this.VerifyCellphoneNum(number) == false)
            {
                Common.Toast.Instance.ShowMessage("手机号码规范不符合");
                return;
            }


            this._loginView.ExecuteLogin();
        }

        private void LoginByCode()
        {
            string number = this._inputNumber.text;
            string code = this._inputCode.text;

            if (isAgree == false)
            {
                Common.Toast.Instance.ShowMessage("请先同意《用户协议》和《隐私政策》");
                return;
            }

            if (string.IsNullOrEmpty(number) || string.IsNullOrEmpty(code))
            {
                Common.Toast.Instance.ShowMessage("手机号或者验证码不能为空");
                return;
            }

            if (this.VerifyCellphoneNum(number) == false)
            {
                Common.Toast.Instance.ShowMessage("手机号码规范不符合");
                return;
            }

            this._loginByCodeView.ExecuteLoginByCode();

        }
        private bool VerifyCellphoneNum(string input)
        {
            // The same 11-character phone pattern as in ForgetPasswordGui: a 1, one character from
            // the class, then nine digits.
            return Regex.IsMatch(input, "^1[3|4|5|6|7|8|9][0-9]\\d{8}$");
        }
        private void OnForgetPasswordEvent(ForgetPasswordEvent evt)
        {
            // ForgetPasswordGui sets this true when it starts or finishes a verified code login,
            // and false when it is backed out of. The next successful login reads it once.
            isForget = evt.isOn;
        }

        private async void HandleOnLoginEvent(LoginEvent evt)
        {
            // Ignores LoginEvents raised while this instance is not open.
            if (this.IsOpened == false)
            {
                return;
            }

            if (evt.IsSuccess)
            {
                Common.Toast.Instance.ShowMessage("登录成功!");
                this.Close_OnClick(null);
                GuiManager.Instance.Open<MainGui>();

                // The three branches exclude each other. A reset flow opens SetPasswordGui in
                // ForgetPassword mode and skips both the guide and role checks here.
                // SetPasswordGui's own Close publishes ShowGuideEvent if the guide is unfinished.
                if (isForget)
                {
                    var g = await GuiManager.Instance.OpenAsync<SetPasswordGui>();
                    g.SetEntryMode(SetPasswordGui.EntryMode.ForgetPassword);
                }
                else if(SettingService.IsGuideEnd==false)
                {
                    //游戏引导
                    this.Publish(new ShowGuideEvent());
                }
                else
                {
                    // Reached only once the guide has ended. A role-creation prompt is raised when
                    // the profile reports Created as false.
                    var personalInfo = await this.PersonalInfoService.GetPersonalInfo();
                    if (personalInfo.Created == false)
                    {
                        //弹出创建角色界面
                        this.Publish(new ShowCreatRoleEvent());
                    }
                }
                // Published only after any awaited branch finishes. isForget is then reset, so the
                // next ordinary login takes the guide or role path.
                this.Publish(new RefreshLoveEvent());
                isForget = false;
            }
            else
            {
                if (this._loginMethodToggle.isOn)
                {
                    Common.Toast.Instance.ShowMessage("验证码错误!");
                }
                else
                {
                    Common.Toast.Instance.ShowMessage("密码错误!");
                }
            }

        }

        private string prePassword;

        private GameObject agreeGameObject;
        private GameObject agreeIcon;
        private bool isAgree;
    }
}
