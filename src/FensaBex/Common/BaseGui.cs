using DG.Tweening;
using uFrame.Kernel;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// A screen. GuiManager calls Init once, then on every opening puts what the opener passed in
    /// args and calls SetArgs and Open. Close only hides the screen; GuiManager.ReleaseGui calls
    /// Cleanup and destroys it.
    /// </summary>
    public class BaseGui : uFrameComponent
    {
        private const float ShowTime = 0.35f;

        private RectTransform _rect;

        protected internal object[] args = new object[0];

        public bool IsInited { get; private set; }

        public bool IsOpened { get; private set; }

        /// <summary>
        /// False keeps the screen alive through GuiManager.ReleaseAllGui at logout.
        /// </summary>
        public bool IsReleaseWhenLogout { get; set; } = true;

        /// <summary>
        /// Read by Open after OnAppearStart, so OnAppearStart can still change it.
        /// </summary>
        public ShowStyle ShowStyle { get; set; }

        protected RectTransform _rectTransform
        {
            get { return _rect != null ? _rect : (_rect = GetComponent<RectTransform>()); }
        }

        public virtual void Init()
        {
        }

        public virtual void SetArgs()
        {
        }

        /// <summary>
        /// Shows the screen, calls OnAppearStart, then slides it in from below (MoveUp) or from the
        /// right (MoveLeft) to its resting place at the origin.
        /// </summary>
        public virtual void Open()
        {
            gameObject.SetActive(true);
            IsOpened = true;
            OnAppearStart();
            switch (ShowStyle)
            {
                case ShowStyle.MoveUp:
                    _rectTransform.anchoredPosition = new Vector2(0, -_rectTransform.rect.height);
                    _rectTransform.DOAnchorPosY(0, ShowTime);
                    break;
                case ShowStyle.MoveLeft:
                    _rectTransform.anchoredPosition = new Vector2(_rectTransform.rect.width, 0);
                    _rectTransform.DOAnchorPosX(0, ShowTime);
                    break;
            }
        }

        public virtual void OnAppearStart()
        {
        }

        public virtual void Refresh()
        {
        }

        public virtual void Close()
        {
            IsOpened = false;
            gameObject.SetActive(false);
        }

        public virtual void Cleanup()
        {
        }

        /// <summary>
        /// Runs Init the first time only. Overrides of Init need not call base.Init for this.
        /// </summary>
        internal void InitOnce()
        {
            if (IsInited)
            {
                return;
            }

            Init();
            IsInited = true;
        }
    }
}
