/*
 * Spins the object around Z without end using DOTween, as two half-turn tweens of time/2 each that
 * chain back into SelfRotate.
 */
using UnityEngine;
using DG.Tweening;

namespace FensaBex.Common
{
    public class SelfRorate : MonoBehaviour
    {
        public float time = 1;
        public bool clockwise = true;

        float rotateValue1 = 180, rotateValue2 = 180;


        public void Start()
        {
            rotateValue1 = clockwise ? -180 : 180;
            rotateValue2 = clockwise ? 0 : 360;

            SelfRotate();
        }


        void SelfRotate()
        {
            // Checked only when a cycle starts; if the object is inactive then, the loop ends and
            // nothing here restarts it.
            if (this.gameObject.activeSelf)
            {
                transform.DOLocalRotate(new Vector3(0, 0, rotateValue1), time / 2).OnComplete(
                    () =>
                    {
                        transform.DOLocalRotate(new Vector3(0, 0, rotateValue2), time / 2).OnComplete(
                            () => { SelfRotate(); });
                    });
            }
        }
        
    }
}
