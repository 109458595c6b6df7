/*
 * Help screen with only a back button that uses the same slide-in and slide-out animation as the
 * other help screens.
 */
using UnityEngine;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class AgainArGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
        }
        /// <summary>
        /// Hides the panel, snaps it to x -1000 so base.Open happens off-screen, then slides it
        /// back to 0 over 0.35 seconds.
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
        /// The base close is deferred until the 0.35-second slide-out completes.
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
