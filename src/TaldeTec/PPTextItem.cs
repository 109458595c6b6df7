using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Marks the public place detail's text block that moves as the introduction opens.
    /// </summary>
    public class PPTextItem : MonoBehaviour
    {
    }
}
