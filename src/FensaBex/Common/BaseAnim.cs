using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// Base of the tweened UI animations: the RectTransform they move.
    /// </summary>
    public class BaseAnim : MonoBehaviour
    {
        private RectTransform _rectTransform;

        protected RectTransform rectTransform
        {
            get { return _rectTransform != null ? _rectTransform : (_rectTransform = GetComponent<RectTransform>()); }
        }
    }
}
