using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// Carries this object under the mouse or first touch while EnableDrag is on, at its depth before the AR
    /// camera, and tells each phase of the press with the object's name.
    /// </summary>
    public class DragObj : MonoBehaviour
    {
        public bool EnableDrag = true;

        public Delegates.NotifierString StartPressCallBack;
        public Delegates.NotifierString PressCallBack;
        public Delegates.NotifierString EndPressCallBack;

        private bool _pressed;

        private void Update()
        {
            var down = Input.touchCount > 0 || Input.GetMouseButton(0);
            if (!EnableDrag || (!down && !_pressed))
            {
                return;
            }

            if (!down)
            {
                _pressed = false;
                EndPressCallBack?.Invoke(name);
                return;
            }

            var cam = CameraHelper.Instance.ScanCamera;
            var point = Input.touchCount > 0 ? (Vector3)Input.GetTouch(0).position : Input.mousePosition;
            if (cam != null)
            {
                point.z = cam.WorldToScreenPoint(transform.position).z;
                transform.position = cam.ScreenToWorldPoint(point);
            }

            if (!_pressed)
            {
                _pressed = true;
                StartPressCallBack?.Invoke(name);
            }

            PressCallBack?.Invoke(name);
        }
    }
}
