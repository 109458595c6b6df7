using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace FensaBex.Common
{
    /// <summary>
    /// Tells a short press from a long one: OnPressCallback fires once the pointer has stayed down
    /// for PressTime seconds, OnPointPressCallback on a release before that.
    /// </summary>
    public class PressEventTriggerListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public float PressTime = 0.5f;

        public Action<GameObject> OnPressCallback;

        public Action<GameObject> OnPointPressCallback;

        private bool _isDown;
        private float _downTime;

        /// <summary>
        /// The listener on go, added on first use.
        /// </summary>
        public static PressEventTriggerListener Get(GameObject go)
        {
            var listener = go.GetComponent<PressEventTriggerListener>();
            return listener != null ? listener : go.AddComponent<PressEventTriggerListener>();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            _isDown = true;
            _downTime = Time.time;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (_isDown)
            {
                _isDown = false;
                OnPointPressCallback?.Invoke(gameObject);
            }
        }

        private void Update()
        {
            if (_isDown && Time.time - _downTime >= PressTime)
            {
                _isDown = false;
                OnPressCallback?.Invoke(gameObject);
            }
        }
    }
}
