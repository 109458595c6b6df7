using System;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// While EnableDrag is on, the first touch carries this object, at its depth before the camera it sits under;
    /// when the touch ends, SetEndPressCallBack hears the object's name.
    /// </summary>
    public class DragObject : MonoBehaviour
    {
        public bool EnableDrag;

        public event Action<string> SetEndPressCallBack;

        private void Update()
        {
            if (!EnableDrag || Input.touchCount == 0)
            {
                return;
            }

            var touch = Input.GetTouch(0);
            Camera cam = null;
            for (var parent = transform.parent; parent != null && cam == null; parent = parent.parent)
            {
                cam = parent.GetComponent<Camera>();
            }

            if (cam != null)
            {
                var depth = cam.WorldToScreenPoint(transform.position).z;
                transform.position = cam.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, depth));
            }

            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                SetEndPressCallBack?.Invoke(name);
            }
        }
    }
}
