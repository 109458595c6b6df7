/*
 * Styles one picker row each frame by its vertical distance to mTarget. Within 25 units the row is
 * enlarged to 1.3, drawn dark and reported to its DateScrollList as the current value. From 25 to
 * 60 units it is reset to gray at unit scale. Beyond 60 it is left as it was, so rows fall back to
 * gray while they pass through that band.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class DateScrollListItem : MonoBehaviour
    {
        [Range(1, 2)] public float mSize = 1;
        private          Color     mBlack = new Color(0.24444444f, 0.24444444f, 0.24444444f);
        private          Color     mGray  = new Color(0.64f, 0.64f, 0.64f);
        private          Text      mText;
        public           DateScrollList DateScrollList;
        public           int        mValue;
        public           Transform  mTarget;

        private void Awake()
        {
            mText = GetComponent<Text>();
        }

        private void Update()
        {
            var disantce = Mathf.Abs(mTarget.position.y - transform.position.y);
            if (disantce > 60)
            {
                return;
            }

            if (disantce >= 25)
            {
                ChangeObj(disantce);
            }
            else
            {
                DateScrollList.SetObj(gameObject, mValue);
                transform.localScale = new Vector3(1.3f, 1.3f, 1);
                mText.color          = mBlack;
            }
        }

        private void ChangeObj(float n)
        {
            mText.color = mGray;

            transform.localScale = new Vector3(1, 1, 1);
        }
    }
}
