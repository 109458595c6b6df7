using System;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// A question with an ok and a cancel button; SingleBtn hides the cancel button. A button hides
    /// the pop and then runs its action. Expects GameObjectRef entries "Message" (a Text) and
    /// "OkBtn" and "CancelBtn", each with a Text child.
    /// </summary>
    public class ShowPopGui : BaseGui
    {
        private Text _message;
        private Text _okText;
        private Text _cancelText;
        private GameObject _cancelBtn;
        private Action _ok;
        private Action _cancel;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            _message = refs["Message"].GetComponent<Text>();
            _okText = refs["OkBtn"].GetComponentInChildren<Text>(true);
            _cancelBtn = refs["CancelBtn"];
            _cancelText = _cancelBtn.GetComponentInChildren<Text>(true);
            EventTriggerListener.Get(refs["OkBtn"]).OnClick += o => Answer(_ok);
            EventTriggerListener.Get(_cancelBtn).OnClick += o => Answer(_cancel);
        }

        /// <summary>
        /// Also works on a pop placed in a scene that GuiManager never opened, or hidden by
        /// deactivating it.
        /// </summary>
        public void ShowMessage(TipMessageType type, string message, string okText, string cancelText, Action ok, Action cancel)
        {
            InitOnce();
            _message.text = message;
            _okText.text = okText;
            _cancelText.text = cancelText;
            _cancelBtn.SetActive(type != TipMessageType.SingleBtn);
            _ok = ok;
            _cancel = cancel;
            Open();
        }

        private void Answer(Action action)
        {
            GuiManager.Instance.Close(this);
            action?.Invoke();
        }
    }
}
