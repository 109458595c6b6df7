/*
 * Shows the logout help page as a panel that slides in from the left and back out again, with Back
 * as its only control. Open and Close hand off to base.Open and base.Close from DOTween completion
 * callbacks.
 */
using UnityEngine;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class BaseLogoutGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            // The "Back" key must be present in the GameObjectRef, and the handler is attached
            // once here rather than on every Open.
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
        }

        /// <summary>
        /// Jumps off-screen left, opens, then slides in over 0.35 s.
        /// </summary>
        public override void Open()
        {

            _rectTransform.gameObject.SetActive(false);

            _rectTransform.DOAnchorPosX(-1000, 0).OnComplete(() =>
            {
                base.Open();
            });
            // The slide to 0 starts here, not from the callback above.
            _rectTransform.DOAnchorPosX(0, 0.35f);
        }
        /// <summary>
        /// base.Close waits for the slide out to finish.
        /// </summary>
        public override void Close()
        {
            _rectTransform.DOAnchorPosX(-1000, 0.35f).OnComplete(() =>
            {
                base.Close();
            });
        }
        void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

    }
}
