using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Marks the share page's image that shows the user's icon.
    /// </summary>
    public class ShareIcon : MonoBehaviour
    {
    }
}
