using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Marks the public place detail's picture row (its Carousel).
    /// </summary>
    public class DetailIcon : MonoBehaviour
    {
    }
}
