/*
 * Binds a phone number through a verification-code flow: the user enters a number, requests a
 * code, then submits the number and the code. Requesting a code starts a 60-second countdown.
 * Update shows that countdown on the code button, and it blocks further requests until it ends.
 * Confirming first logs in with the code through UserService, and only on success binds the
 * number. Every validation or server failure goes through ShowMessage, which fades a toast in and
 * schedules HideMessage; callers cancel any pending hide first so a new message gets its full
 * display time.
 */
using FensaBex.Common;
using TaldeTec;
using System.Text.RegularExpressions;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class BinddingNumberGui : BaseGui
    {
        private InputField _inputNumber;
        private InputField _inputCode;
        private Image _codeImage;
        private Text _codeText;
        /// <summary>
        /// _startCount gates Update's countdown; _countTime holds the seconds left and, while above
        /// zero, also makes GetCode_OnClick ignore taps.
        /// </summary>
        private bool _startCount;
        private float _countTime;
        /// <summary>
        /// Gray marks the code button while the countdown runs; yellow restores it when the
        /// countdown ends.
        /// </summary>
        private readonly Color gray = new Color32(224, 224, 224, 255);
        private readonly Color yellow = new Color32(255, 236, 111, 255);
        private GameObject _message;
        private Text _messageText;

        private void Awake()
        {
            Init();
        }

        public override void Init()
        {
            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
            _inputNumber = gameObjectRef["Number"].GetComponent<InputField>();
            _inputCode = gameObjectRef["Code"].GetComponent<InputField>();
            _codeImage = gameObjectRef["GetCode"].GetComponent<Image>();
            _codeText = gameObjectRef["GetCode"].transform.GetChild(0).GetComponent<Text>();
            _message = gameObjectRef["Message"];
            _messageText = gameObjectRef["MessageText"].GetComponent<Text>();
            EventTriggerListener.Get(gameObjectRef["Back"]).OnClick += Back_OnClick; ;
            EventTriggerListener.Get(gameObjectRef["GetCode"]).OnClick += GetCode_OnClick;
            EventTriggerListener.Get(gameObjectRef["Ok"]).OnClick += Ok_OnClick;
        }

        private void Update()
        {
            if (_startCount)
            {
                // Remaining seconds are rounded up, so 59.7 s left reads as 60.
                if (_countTime > 0)
                {
                    _countTime -= Time.deltaTime;
                    _codeText.text = string.Format("再次发送({0})", Mathf.CeilToInt(_countTime));
                }
                else
                {
                    _codeText.text = "再次发送";
                    _codeImage.color = yellow;
                    _countTime = 0;
                    _startCount = false;
                }
            }
        }

        private void Back_OnClick(GameObject obj)
        {
            Debug.Log("关闭界面");
        }

        private async void GetCode_OnClick(GameObject obj)
        {
            string cellphoneNum = _inputNumber.text;
            if (string.IsNullOrEmpty(cellphoneNum))
            {
                // Cancelling the pending HideMessage keeps an earlier toast's timer from hiding
                // this new message early.
                CancelInvoke("HideMessage");
                ShowMessage("请输入手机号码");
                return;
            }
            if (!VerifyCellphoneNum(cellphoneNum))
            {
                CancelInvoke("HideMessage");
                ShowMessage("手机号码输入不符合规范");
                return;
            }
            // A countdown still running means a code was requested less than 60 s ago, so the tap
            // is dropped without a message.
            if (_countTime > 0)
            {
                return;
            }
            // The countdown starts before the request is awaited, so taps during the network call
            // are already blocked.
            _codeImage.color = gray;
            _countTime = 60;
            _startCount = true;
            await UserService.Instance.RequestVerificationCode(cellphoneNum);
        }

        private async void Ok_OnClick(GameObject obj)
        {
            string cellphoneNum = _inputNumber.text;
            string code = _inputCode.text;
            if (string.IsNullOrEmpty(cellphoneNum) || string.IsNullOrEmpty(code))
            {
                CancelInvoke("HideMessage");
                ShowMessage("手机号或者验证码不能为空");
                return;
            }
            if (!VerifyCellphoneNum(cellphoneNum))
            {
                CancelInvoke("HideMessage");
                ShowMessage("手机号码规范不符合");
                return;
            }
            // Binding is attempted only after the code login reports success; a failed bind and a
            // failed login each show their own toast.
            var rsCode = await UserService.Instance.LoginByCode(cellphoneNum, code);
            if (rsCode.IsSuccess)
            {
                string URLid = "1";
                var bindFlag = await UserService.Instance.BinddingNumber(URLid, cellphoneNum);

                if (!bindFlag)
                {
                    CancelInvoke("HideMessage");
                    ShowMessage("绑定失败!");
                }
                else
                {
                    Debug.Log("bindding success!");
                }
            }
            else
            {
                Debug.Log("fail");
                CancelInvoke("HideMessage");
                ShowMessage("验证码错误");
            }
        }

        private bool VerifyCellphoneNum(string input)
        {
            // Accepts exactly 11 characters: a leading 1, one character from the bracket class,
            // then nine digits; 13812345678 matches, while a 10-digit number or one starting with
            // 2 does not.
            return Regex.IsMatch(input, @"^1[3|4|5|6|7|8|9][0-9]\d{8}$");
        }

        private void ShowMessage(string message)
        {
            _message.SetActive(true);
            _messageText.text = message;
            // Image and text fade in together over 0.5 s; HideMessage fires 1.5 s after the call,
            // so the toast stays fully visible about 1 s before fading out.
            _message.GetComponent<Image>().DOFade(1, 0.5f).SetEase(Ease.InOutSine);
            _messageText.DOFade(1, 0.5f).SetEase(Ease.InOutSine);
            Invoke("HideMessage", 1.5f);
        }

        private void HideMessage()
        {
            _message.GetComponent<Image>().DOFade(0, 0.5f).SetEase(Ease.InOutSine);
            // Deactivation and clearing of the text wait for the text fade to finish, so the toast
            // does not vanish mid-fade.
            _messageText.DOFade(0, 0.5f).SetEase(Ease.InOutSine).onComplete = () =>
            {
                _message.SetActive(false);
                _messageText.text = null;
            };
        }
    }
}
