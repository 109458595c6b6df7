using System;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// Asks the user through the ShowPopGui screen. Without that screen the question is only
    /// logged and no action runs.
    /// </summary>
    public class TipManager
    {
        private ShowPopGui _pop;
        private Action _onClose;

        public static TipManager Instance { get; } = new TipManager();

        /// <summary>
        /// ok runs on the button labelled okText, cancel on the one labelled cancelText; onClose
        /// runs when ClosePop next closes the pop.
        /// </summary>
        public void ShowPop_Double(string message, string okText, string cancelText, Action ok, Action cancel, Action onClose)
        {
            _onClose = onClose;
            _pop = GuiManager.Instance.Open<ShowPopGui>();
            if (_pop == null)
            {
                Debug.Log("TipManager: " + message);
                return;
            }

            _pop.ShowMessage(TipMessageType.DoubleBtn, message, okText, cancelText, ok, cancel);
        }

        public void ClosePop()
        {
            GuiManager.Instance.Close(_pop);
            var onClose = _onClose;
            _onClose = null;
            onClose?.Invoke();
        }
    }
}
