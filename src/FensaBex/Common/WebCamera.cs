using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// The front camera's picture on the UI: the device camera films into it between Play and Stop; on
    /// this machine there is no camera, so it shows nothing.
    /// </summary>
    public class WebCamera : MonoBehaviour
    {
        public void Init()
        {
        }

        /// <summary>
        /// Sizes the picture and turns it by angle degrees, as the camera films it sideways.
        /// </summary>
        public void ResetRawImageSizeAndAngle(Vector2 size, float angle)
        {
            var rect = GetComponent<RectTransform>();
            if (rect != null)
            {
                rect.sizeDelta = size;
            }

            transform.localEulerAngles = new Vector3(0, 0, angle);
        }

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }
}
