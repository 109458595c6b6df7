using FensaBex.Common;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Carries this object under the mouse or first touch while EnableDrag is on, at its depth before the AR
    /// camera; SetEndPressCallBack hears the object's name when the press ends.
    /// </summary>
    public class DragObject : MonoBehaviour
    {
        public bool EnableDrag;
        public FensaBex.Common.Delegates.NotifierString SetEndPressCallBack;

        private bool _pressed;

        private void Update()
        {
            var down = Input.touchCount > 0 || Input.GetMouseButton(0);
            if (!EnableDrag || (!down && !_pressed))
            {
                return;
            }

            _pressed = down;
            var cam = CameraHelper.Instance.ScanCamera;
            if (down && cam != null)
            {
                var point = Input.touchCount > 0 ? (Vector3)Input.GetTouch(0).position : Input.mousePosition;
                point.z = cam.WorldToScreenPoint(transform.position).z;
                transform.position = cam.ScreenToWorldPoint(point);
            }
            else if (!down)
            {
                SetEndPressCallBack?.Invoke(name);
            }
        }
    }
}
