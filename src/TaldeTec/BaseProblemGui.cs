/*
 * Top-level help menu that slides in from the left and out again, and opens the account help or
 * points help screen from its entries.
 */
using UnityEngine;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class BaseProblemGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(refs["Account"]).OnClick += Account_OnClick;
            EventTriggerListener.Get(refs["Grade"]).OnClick += Grade_OnClick;
        }

        /// <summary>
        /// The panel is hidden and snapped to x -1000 before base.Open, then tweened to 0 over 0.35
        /// seconds so it appears to slide in.
        /// </summary>
        public override void Open()
        {
            
            _rectTransform.gameObject.SetActive(false);

            _rectTransform.DOAnchorPosX(-1000, 0).OnComplete(() =>
            {
                base.Open();
            });
            _rectTransform.DOAnchorPosX(0,0.35f);
        }
        /// <summary>
        /// base.Close is called from the tween's completion, after the 0.35-second slide-out.
        /// </summary>
        public override void Close()
        {
            _rectTransform.DOAnchorPosX(-1000, 0.35f).OnComplete(()=>
            {
                base.Close();
            });
        }
        void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
        void Account_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<AccountProblemGui>();
        }
        void Grade_OnClick(GameObject obj)
        {
            print("积分");
            GuiManager.Instance.Open<GradeProblemGui>();
        }
       
    }
}
