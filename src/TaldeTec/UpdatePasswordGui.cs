/*
 * Runs the change-password screen, where the user enters the old password and the new one twice.
 * All three fields have CJK ideographs and listed punctuation stripped every frame. Ok_OnClick
 * validates only the two new-password fields, then hands off to a child UpdatePasswordView. The
 * resulting UpdatePasswordEvent either closes the screen or reports the old password as wrong. A
 * header with a back button is built asynchronously during Init, and Open clears every field
 * before showing the masked username.
 */
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using System;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using Common = FensaBex.Common;

namespace TaldeTec
{
    public class UpdatePasswordGui : Common.BaseGui
    {
        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            this._inputOldPassword = refs["InputOldPassword"].GetComponent<InputField>();
            this._inputPassword1 = refs["InputPassword1"].GetComponent<InputField>();
            this._inputPassword2 = refs["InputPassword2"].GetComponent<InputField>();
            this._okBtn = refs["Ok"];
            this._txtUserName = refs["UserName"].GetComponent<Text>();
            this._back = refs["Back"];
            Common.EventTriggerListener.Get(this._back).OnClick += this.Close_OnClick;
            Common.EventTriggerListener.Get(this._okBtn).OnClick += this.Ok_OnClick;

            this._updatePasswordView = GetComponentInChildren<UpdatePasswordView>();
            this.OnEvent<UpdatePasswordEvent>().Subscribe(evt =>
            {
                // Ignores events while this screen is not open.
                if (this.IsOpened == false)
                {
                    return;
                }

                if (evt.IsSuccess)
                {
                    Common.Toast.Instance.ShowMessage("修改密码成功!");
                    this.Close_OnClick(null);
                }
                else
                {
                    // Every failure is reported as a wrong old password, whatever the cause.
                    Common.Toast.Instance.ShowMessage("原密码错误!");
                }
            });
            this.OpenHeader(refs);
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            // async void and not awaited by Init, so the header appears after Init returns, and an
            // exception here does not reach Init.
            GuiHeader headGui = await FensaBex.Common.GuiManager.Instance.CreateHeaderAsync(refs["Head"].transform);
            headGui.Init(this, "密码设置", GuiHeader.HeaderType.Type01);
            headGui.HasBackBtn = true;
        }

        public override void Open()
        {
            base.Open();
            // Clears the fields on every open, so entries from an earlier attempt never reappear.
            this.Reset();
            this._txtUserName.text = UserService.Instance.GetMaskUsername();
        }

        public override void Close()
        {
            base.Close();
        }


        void Update()
        {
            // Update can run before Init has looked up the input fields. This check avoids
            // touching them while they are unset.
            if (!this.IsInited) return ;
            // The same two-pass filter as in SetPasswordGui: ideographs first, then punctuation
            // and spaces.
            this._inputOldPassword.text = this.Filtration(this._inputOldPassword.text);
            this._inputPassword1.text = this.Filtration(this._inputPassword1.text);
            this._inputPassword2.text = this.Filtration(this._inputPassword2.text);

            this._inputOldPassword.text = this.Filtration2(this._inputOldPassword.text);
            this._inputPassword1.text = this.Filtration2(this._inputPassword1.text);
            this._inputPassword2.text = this.Filtration2(this._inputPassword2.text);
        }

        private void Reset()
        {
            this._inputOldPassword.text = string.Empty;
            this._inputPassword1.text = string.Empty;
            this._inputPassword2.text = string.Empty;
        }

        private void Close_OnClick(GameObject obj)
        {
            Common.GuiManager.Instance.Close(this);
        }

        private void Ok_OnClick(GameObject obj)
        {
            string inputPassword1 = this._inputPassword1.text;
            string inputPassword2 = this._inputPassword2.text;

            // Only the two new-password fields are validated here.
            if (string.IsNullOrEmpty(inputPassword1) || string.IsNullOrEmpty(inputPassword2))
            {
                Common.Toast.Instance.ShowMessage("密码不能为空");
                return;
            }

            if (inputPassword1 != inputPassword2)
            {
                Common.Toast.Instance.ShowMessage("两次输入的新密码不一致!");

                return;
            }

            // "abc12" fails here at length 5. "abc-123" passes the length check but fails
            // VerifyPassword, because '-' survives filtering and is not alphanumeric.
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

            this._updatePasswordView.ExecuteUpdatePassword();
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
            // Builds ^[0-9a-zA-Z]{6,18}$, allowing only ASCII letters and digits.
            return Regex.IsMatch(input, @"^[0-9a-zA-Z]{" + 6 + "," + 18 + "}$");
        }

        private readonly Regex _reg = new Regex(@"[\u4e00-\u9fa5]+");
        private readonly Regex reg2 = new Regex("[`~!@#$^&*()=|{}':;',\\[\\].<>/?~！@#￥……&*（）——|{}【】‘；：”“'。，、？ ]");
        InputField _inputOldPassword;
        InputField _inputPassword1;
        InputField _inputPassword2;
        GameObject _okBtn;
        UpdatePasswordView _updatePasswordView;
        Text _txtUserName;
        GameObject _back;
    }
}
