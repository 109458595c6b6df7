using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Marks the public place detail's read-all/collapse label.
    /// </summary>
    public class PPAllIntro : MonoBehaviour
    {
    }
}
