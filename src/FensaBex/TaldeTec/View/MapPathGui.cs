/*
 * Help page that slides in from x = -1000 over 0.35 s and slides back before the base class closes
 * it; Back asks GuiManager to close it.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using DG.Tweening;

namespace FensaBex.TaldeTec.View
{
    public class MapPathGui : BaseGui
    {
        public override void Init()
        {
            base.Init();

            GameObjectRef reference = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(reference["Back"]).OnClick += Back_OnClick;
            
        }

        /// <summary>
        /// base.Open runs only after the panel is placed off-screen, then it slides to 0 over 0.35
        /// s.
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
        /// base.Close runs after the 0.35 s slide out completes.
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
