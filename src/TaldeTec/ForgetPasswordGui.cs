/*
 * Runs the code-based verification screen opened from the login screen's password-forgotten link.
 * It checks the phone number and code locally, hands the request to a child LoginByCodeView, and
 * reacts to the LoginEvent that comes back. Each exit publishes a ForgetPasswordEvent whose isOn
 * flag tells listeners whether the user left after a verified login (true) or by backing out
 * (false).
 */
using FensaBex.Network;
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
    public class ForgetPasswordGui : FensaBex.Common.BaseGui
    {
        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            this._inputNumber = refs["Number"].GetComponent<InputField>();
            this._inputCode = refs["Code"].GetComponent<InputField>();
            this._loginBtnGo = refs["Login"];
            Common.EventTriggerListener.Get(refs["Back"]).OnClick += this.Close_OnClick;
            Common.EventTriggerListener.Get(this._loginBtnGo).OnClick += this.Login_OnClick;

            this._loginByCodeView = GetComponentInChildren<LoginByCodeView>();

            this.OnEvent<LoginEvent>().Subscribe(this.OnLogin).DisposeWith(this);
        }

        public override void Open()
        {
            base.Open();
        }

        public override void Close()
        {
            base.Close();
            Common.GuiManager.Instance.ReleaseGui(this);
        }

        /// <summary>
        /// The back button passes the clicked object, so isOn is false. OnLogin passes null after a
        /// successful verification, so isOn is true.
        /// </summary>
        private void Close_OnClick(GameObject obj)
        {
            if (obj == null)
            {
                this.Publish(new ForgetPasswordEvent() { isOn = true });
            }
            else
            {
                this.Publish(new ForgetPasswordEvent() { isOn = false });
            }

            Common.GuiManager.Instance.Close(this);
        }

        private void Login_OnClick(GameObject obj)
        {
            // Sets isOn to true before the request goes out, so listeners already see the reset
            // flow as active when the LoginEvent arrives. Backing out afterwards publishes false
            // again.
            this.Publish(new ForgetPasswordEvent() { isOn = true });

            this.LoginByCode();
        }
        private void LoginByCode()
        {
            string number = this._inputNumber.text;
            string code = this._inputCode.text;

            // Emptiness is checked before format, so a blank field gets the empty-field toast
            // rather than the format one.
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
            // Accepts exactly 11 characters: a 1, one character from the class, then nine digits.
            // "13812345678" matches; "12812345678" fails on the second character.
            return Regex.IsMatch(input, "^1[3|4|5|6|7|8|9][0-9]\\d{8}$");
        }

        private void OnLogin(LoginEvent evt)
        {
            // Ignores LoginEvents while this screen is not open, so a closed instance neither
            // toasts nor closes itself.
            if (this.IsOpened == false)
            {
                return;
            }

            if (evt.IsSuccess)
            {
                Common.Toast.Instance.ShowMessage("验证成功!");
                this.Close_OnClick(null);
            }
            else
            {
                Common.Toast.Instance.ShowMessage("验证码错误！");
            }

        }
        InputField _inputCode;

        InputField _inputNumber;

        GameObject _loginBtnGo;

        LoginByCodeView _loginByCodeView;
    }
}
