using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// A ScrollRect that tells when a drag ends (stopDrag) and, after it, when the content has come
    /// to rest (OnStopScrollCallback, with this object).
    /// </summary>
    public class ScrollRectMe : ScrollRect
    {
        public event Action stopDrag;
        public event Action<GameObject> OnStopScrollCallback;

        private bool _settling;
        private Vector2 _lastPosition;

        public override void OnEndDrag(PointerEventData eventData)
        {
            base.OnEndDrag(eventData);
            _settling = true;
            _lastPosition = normalizedPosition;
            if (stopDrag != null)
            {
                stopDrag();
            }
        }

        private void Update()
        {
            if (!_settling)
            {
                return;
            }

            // At rest once a frame passes with no movement left.
            var position = normalizedPosition;
            if (position != _lastPosition)
            {
                _lastPosition = position;
                return;
            }

            _settling = false;
            if (OnStopScrollCallback != null)
            {
                OnStopScrollCallback(gameObject);
            }
        }
    }
}
