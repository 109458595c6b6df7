/*
 * Help screen for account questions that slides in from the left on open and out on close, and
 * routes its entries to the logout and rules screens.
 */
using UnityEngine;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class AccountProblemGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(refs["Logout"]).OnClick += Logout_OnClick;
            EventTriggerListener.Get(refs["Rule"]).OnClick += Rule_OnClick;
        }
        /// <summary>
        /// The panel is hidden, jumped instantly to x -1000, and base.Open runs once that
        /// zero-length move completes; the second tween then slides it to 0 over 0.35 seconds.
        /// </summary>
        public override void Open()
        {

            _rectTransform.gameObject.SetActive(false);

            _rectTransform.DOAnchorPosX(-1000, 0).OnComplete(() =>
            {
                base.Open();
            });
            _rectTransform.DOAnchorPosX(0, 0.35f);
        }
        /// <summary>
        /// base.Close runs only after the slide-out finishes, so the panel stays visible while it
        /// moves away.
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
        /// <summary>
        /// Opens the next screen through the manager, which places it on top of this one.
        /// </summary>
        void Logout_OnClick(GameObject obj)
        {
            print("如何退出");
            GuiManager.Instance.Open<BaseLogoutGui>();
        }
        void Rule_OnClick(GameObject obj)
        {
            print("管理规则");
            GuiManager.Instance.Open<BaseRuleGui>();
        }
    }
}
