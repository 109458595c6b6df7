using DG.Tweening;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// Slides this object (a tab's highlight) onto a target.
    /// </summary>
    public class MoveTo : MonoBehaviour
    {
        public float Duration = 0.2f;

        public void Move(Transform target)
        {
            transform.DOMove(target.position, Duration);
        }
    }
}
