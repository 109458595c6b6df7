/*
 * Runs the screen where a logged-in user sets a password, reached after a password-reset login or
 * to add one. Each frame Update strips CJK ideographs and listed punctuation from both inputs.
 * Ok_OnClick then requires matching, 6 to 18 character alphanumeric entries before handing off to
 * a child SetPasswordView. Its SetPasswordEvent closes the screen on success. The entry mode
 * decides whether Skip is shown and whether backing out logs the user out.
 */
using FensaBex.Common;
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
    public class SetPasswordGui : Common.BaseGui
    {
        public SettingService SettingService { get; set; }

        public enum EntryMode
        {
            /// <summary>
            /// 忘记密码
            /// </summary>
            ForgetPassword,

            /// <summary>
            /// 添加密码
            /// </summary>
            AddPassword
        }
        public UserService UserService { get; set; }
        public override void Init()
        {
            base.Init();
            this.UserService = uFrame.Kernel.uFrameKernel.Container.Resolve<UserService>();
            this.IsReleaseWhenLogout = false;
            GameObjectRef refs = GetComponent<GameObjectRef>();
            this._inputPassword1 = refs["InputPassword1"].GetComponent<InputField>();
            this._inputPassword2 = refs["InputPassword2"].GetComponent<InputField>();
            this._okBtn = refs["Ok"];
            this._txtUserName = refs["UserName"].GetComponent<Text>();
            this._skip = refs["Skip"];
            Common.EventTriggerListener.Get(this._okBtn).OnClick += this.Ok_OnClick;
            Common.EventTriggerListener.Get(this._skip).OnClick += this.Skip_OnClick;
            Common.EventTriggerListener.Get(refs["Back"]).OnClick += this.Close_OnClick;

            this._setPasswordView = GetComponentInChildren<SetPasswordView>();

            // Init defaults to ForgetPassword mode, which hides Skip until a caller such as
            // LoginGui calls SetEntryMode after opening. AddPassword shows it.
            this.SetEntryMode(EntryMode.ForgetPassword);
            this.OnEvent<SetPasswordEvent>().Subscribe(this.OnSetPasswordEvent);
            this.SettingService = uFrame.Kernel.uFrameKernel.Container.Resolve<SettingService>();

        }
        public override void Open()
        {
            base.Open();
            this._txtUserName.text = TaldeTec.UserService.Instance.GetMaskUsername();
        }

        public override void Close()
        {
            base.Close();
            // Closing by any path (Ok success, Skip or Back) starts the guide if it is unfinished.
            // This is how the guide begins after a reset login, because LoginGui skips its own
            // guide branch in that case.
            if (this.SettingService.IsGuideEnd == false)
            {
                this.Publish(new ShowGuideEvent());
            }
        }

        public void SetEntryMode(SetPasswordGui.EntryMode entryMode)
        {
            Debug.Log(entryMode);
            this._currentEntryMode = entryMode;

            if (entryMode == EntryMode.AddPassword)
            {
                this._skip.SetActive(true);
            }
            else
            {
                this._skip.SetActive(false);
            }
        }

        void Update()
        {
            // Runs every frame. Ideographs are removed first, then punctuation and spaces:
            // "ab，c好1" becomes "ab，c1" and then "abc1". Characters outside both sets, such as '_'
            // or '-', survive here and are rejected later by VerifyPassword.
            this._inputPassword1.text = Filtration(this._inputPassword1.text);
            this._inputPassword2.text = Filtration(this._inputPassword2.text);

            this._inputPassword1.text = Filtration2(this._inputPassword1.text);
            this._inputPassword2.text = Filtration2(this._inputPassword2.text);
        }

        private void Close_OnClick(GameObject obj)
        {
            Common.GuiManager.Instance.Close(this);

            // In ForgetPassword mode, backing out without a new password logs the user out, ending
            // the session that the reset login opened.
            if (this._currentEntryMode == EntryMode.ForgetPassword)
            {
                this.UserService.Logout();
            }
        }

        private void Ok_OnClick(GameObject obj)
        {
            string inputPassword1 = this._inputPassword1.text;
            string inputPassword2 = this._inputPassword2.text;

            if (string.IsNullOrEmpty(inputPassword1) || string.IsNullOrEmpty(inputPassword2))
            {
                Common.Toast.Instance.ShowMessage("密码不能为空");
                return;
            }

            if (inputPassword1 != inputPassword2)
            {
                Common.Toast.Instance.ShowMessage("两次输入的密码不一致");

                return;
            }

            // Length is checked before character rules. "abc12" (5 characters) fails here;
            // "abc_123" (7) passes and then fails VerifyPassword.
            if (inputPassword1.Length < 6 || inputPassword1.Length > 18)
            {
                Common.Toast.Instance.ShowMessage("密码长度不符合要求");
                return;
            }

            if (this.VerifyPassword(inputPassword1) == false)
            {

                Common.Toast.Instance.ShowMessage("密码只能包括数字和字母");

                return;
            }

            this._setPasswordView.ExecuteSetPassword();

        }
        private void Skip_OnClick(GameObject obj)
        {
            Common.GuiManager.Instance.Close(this);
        }

        private string Filtration(string content)
        {
            return this._reg.Replace(content, "");
        }

        private string Filtration2(string content)
        {
            return this.reg2.Replace(content, "");
        }

        private bool VerifyPassword(string input)
        {
            // Builds ^[0-9a-zA-Z]{6,18}$. It repeats the length bounds and limits characters to
            // ASCII letters and digits.
            return Regex.IsMatch(input, @"^[0-9a-zA-Z]{" + 6 + "," + 18 + "}$");
        }

        private async void OnSetPasswordEvent(SetPasswordEvent evt)
        {
            if (this.IsOpened == false)
            {
                return;
            }

            if (evt.IsSuccess)
            {
                Common.Toast.Instance.ShowMessage("设置密码成功");
                Common.GuiManager.Instance.Close(this);
            }
            else
            {
                Common.Toast.Instance.ShowMessage("设置密码失败");
            }
        }

        /// <summary>
        /// Matches runs of characters in the basic CJK Unified Ideographs block.
        /// </summary>
        private readonly Regex _reg = new Regex(@"[\u4e00-\u9fa5]+");
        private readonly Regex reg2 = new Regex("[`~!@#$^&*()=|{}':;',\\[\\].<>/?~！@#￥……&*（）——|{}【】‘；：”“'。，、？ ]");

        InputField _inputPassword1;
        InputField _inputPassword2;
        GameObject _okBtn;
        SetPasswordView _setPasswordView;
        Text _txtUserName;
        GameObject _skip;

        private SetPasswordGui.EntryMode _currentEntryMode;
    }
}
