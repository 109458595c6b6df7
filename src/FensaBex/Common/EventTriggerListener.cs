using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace FensaBex.Common
{
    /// <summary>
    /// Click events of one GameObject, raised by the EventSystem's pointer handlers. Needs a
    /// raycast target on the object. OnClickCallback is one settable handler, for items that are
    /// reused with a new meaning; it runs after the OnClick handlers.
    /// </summary>
    public class EventTriggerListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler
    {
        public event Action<GameObject> OnClick;

        public event Action<GameObject> OnClickDown;

        public Action<GameObject> OnClickCallback;

        /// <summary>
        /// The listener on go, added on first use.
        /// </summary>
        public static EventTriggerListener Get(GameObject go)
        {
            var listener = go.GetComponent<EventTriggerListener>();
            return listener != null ? listener : go.AddComponent<EventTriggerListener>();
        }

        public static EventTriggerListener Get(Component component)
        {
            return Get(component.gameObject);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            OnClick?.Invoke(gameObject);
            OnClickCallback?.Invoke(gameObject);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            OnClickDown?.Invoke(gameObject);
        }
    }

    public static class EventTriggerListenerExtensions
    {
        /// <summary>
        /// go.EventTriggerListener() is EventTriggerListener.Get(go).
        /// </summary>
        public static EventTriggerListener EventTriggerListener(this GameObject go)
        {
            return Common.EventTriggerListener.Get(go);
        }
    }
}
