using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// The sorting order an effect is drawn in: over the UI when isUI, else among the world objects.
    /// </summary>
    public class UIDepth : MonoBehaviour
    {
        public int order;
        public bool isUI = true;
    }
}
