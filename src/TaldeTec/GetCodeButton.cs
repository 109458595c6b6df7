using System.Text.RegularExpressions;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// The get-code button of the code sign-in view: with a valid phone number it asks the view for a code,
    /// then counts down Constants.RequestCodeInterval seconds (LoginCodeUpdate, shared by the sign-in screens)
    /// before it asks again.
    /// </summary>
    public class GetCodeButton : MonoBehaviour
    {
        public GameObject Button;
        public Text Label;

        private LoginByCodeViewBase _view;
        private LoginCodeUpdate _countdown;

        private void Awake()
        {
            _view = GetComponent<LoginByCodeViewBase>();
            _countdown = LoginCodeUpdate.Instance != null ? LoginCodeUpdate.Instance : gameObject.AddComponent<LoginCodeUpdate>();
            if (Button != null)
            {
                EventTriggerListener.Get(Button).OnClick += obj => GetCode();
            }
        }

        private void Update()
        {
            if (Label != null)
            {
                Label.text = _countdown.StartCount ? string.Format("再次发送({0})", Mathf.CeilToInt(_countdown.Count)) : "获取验证码";
            }
        }

        public void GetCode()
        {
            if (_countdown.StartCount)
            {
                return;
            }

            if (!Regex.IsMatch(_view.LoginByCode.Username ?? "", @"^1[3-9]\d{9}$"))
            {
                Toast.Instance.ShowMessage("手机号码规范不符合");
                return;
            }

            _countdown.Count = Constants.RequestCodeInterval;
            _countdown.StartCount = true;
            _view.ExecuteGetCode();
        }
    }
}
