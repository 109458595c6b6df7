using DG.Tweening;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// Help page for when AR cannot stamp; slides in from the left like the other help pages.
    /// </summary>
    public class UnableArGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            EventTriggerListener.Get(GetComponent<GameObjectRef>()["Back"]).OnClick += o => GuiManager.Instance.Close(this);
        }

        public override void Open()
        {
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000, 0).OnComplete(() => base.Open());
            _rectTransform.DOAnchorPosX(0, 0.35f);
        }

        public override void Close()
        {
            _rectTransform.DOAnchorPosX(-1000, 0.35f).OnComplete(() => base.Close());
        }
    }
}
