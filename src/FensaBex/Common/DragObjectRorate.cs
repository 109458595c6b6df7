using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// Turns this object about its up axis as the mouse or first touch moves sideways, while enabled.
    /// </summary>
    public class DragObjectRorate : MonoBehaviour
    {
        /// <summary>
        /// The camera the object is seen through.
        /// </summary>
        public Camera cam;
        public float Speed = 0.3f;

        private Vector3? _last;

        private void Update()
        {
            var down = Input.touchCount > 0 || Input.GetMouseButton(0);
            var point = Input.touchCount > 0 ? (Vector3)Input.GetTouch(0).position : Input.mousePosition;
            if (down && _last.HasValue)
            {
                transform.Rotate(new Vector3(0, (_last.Value.x - point.x) * Speed, 0));
            }

            _last = down ? point : (Vector3?)null;
        }
    }
}
