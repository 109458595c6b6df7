using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Marks the public place detail's introduction text.
    /// </summary>
    public class PPIntro : MonoBehaviour
    {
    }
}
