/*
 * Pulses this object's scale forever between (1,1) and (1.45,1.4). Each frame Lerp moves the scale
 * part of the way toward the current goal at mAniSpeed, and mIsBack picks the goal, flipping when
 * x comes within 0.1 of it.
 */
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    public class MapPointAi : MonoBehaviour
    {

        [SerializeField]
        private RectTransform mMapParent;


        private bool mIsBack;

        [SerializeField]
        private float mAniSpeed = 1;

        private Vector2 mOrign = new Vector2(1, 1);
        private Vector2 mEnd = new Vector2(1.45f, 1.4f);

        void Update()
        {
            if (!mIsBack)
            {

                transform.localScale =
                    Vector2.Lerp(transform.localScale, mEnd, Time.deltaTime * mAniSpeed);
                // Lerp only approaches its goal and never reaches it, so a threshold is needed: a
                // squared gap under 0.01 means |dx| < 0.1, e.g. x=1.36 gives 0.0081 and the
                // direction flips.
                if ((transform.localScale.x - mEnd.x) * (transform.localScale.x - mEnd.x) < 0.01)
                {
                    mIsBack = true;
                    return;
                }
            }
            else
            {
                transform.localScale =
                  Vector3.Lerp(transform.localScale, mOrign, Time.deltaTime * mAniSpeed);
                if ((transform.localScale.x - mOrign.x) * (transform.localScale.x - mOrign.x) < 0.01)
                {
                    mIsBack = false;
                }
            }
        }
    }
}
