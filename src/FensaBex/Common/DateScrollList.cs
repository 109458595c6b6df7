/*
 * Runs a vertical number picker that snaps the row nearest the mTarget marker onto it. SetBounds
 * fills mItemList with one row per integer, and Draw labels each row and stores its value. Each
 * DateScrollListItem calls SetObj while it sits close to mTarget, which records the current row
 * and raises OnChangeValue. When a drag stops, or once after isInit is set, BackToObj tweens the
 * content vertically so that row lines up with mTarget.
 */
using System;
using DG.Tweening;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class DateScrollList : MonoBehaviour
    {
        public bool isInit;
        public RectTransform mContent;
        public ItemList mItemList;
        public ScrollRectMe mScrollRectMe;
        public Transform mTarget;
        public string Postfix;
        public int Value;
        [SerializeField] private GameObject mCurrentObject;
        private bool isBacking;
        private bool isRefreshing;

        private void Awake()
        {
            mScrollRectMe.stopDrag += BackToObj;
        }

        private void Update()
        {
            if (isInit)
            {
                // Invoke looks the method up by its string name, so renaming BackToObj breaks this
                // call. Clearing isInit makes it a one-shot per set.
                Invoke("BackToObj", 0.1f);
                isInit = false;
            }
        }

        public event Action OnChangeValue;

        public void SetBounds(int min, int max)
        {
            mItemList.Reset();
            // Example: min 1, max 12 gives 12 rows, indices 0–11 holding values 1–12.
            for (var i = 0; i < max - min + 1; i++)
            {
                mItemList.Refresh(i, min + i, Draw, true);
            }
        }

        public void SetObj(GameObject obj, int value)
        {
            if (isRefreshing)
            {
                return;
            }

            if (!obj)
            {
                return;
            }

            // The event fires only when a different row becomes current, so the same row calling
            // this every frame changes nothing.
            if (!mCurrentObject || mCurrentObject != obj)
            {
                mCurrentObject = obj;
                Value = value;
                if (OnChangeValue != null)
                {
                    OnChangeValue();
                }
            }
        }

        public void ScrollTo(int index)
        {
            index = Mathf.Clamp(index, 0, mItemList.Count - 1);
            var p = mContent.anchoredPosition;
            // The shift is relative to the current position and is not measured from the top:
            // index 3 adds 174 to y.
            p += new Vector2(0, 58 * index);
            mContent.anchoredPosition = p;
        }


        private void BackToObj()
        {
            if (isBacking)
            {
                // Stops any snap tween still running so that two DOMoveY tweens do not fight over
                // the content.
                mContent.DOKill();
            }

            isBacking = true;

            var mCurrentObject = this.mCurrentObject;

            ToTargetObj(mCurrentObject, 0.1f);
        }

        private void ToTargetObj(GameObject targetObj, float time)
        {
            if (!targetObj)
            {
                return;
            }

            // Only the world-space Y gap is used. Example: target y=100 and row y=130 give
            // doff=-30, so the content moves down 30 and the row lands on the target.
            var dis = mTarget.position - targetObj.transform.position;
            var doff = dis.y;
            mContent.DOMoveY(mContent.position.y + doff, time).OnComplete(() =>
            {
                isBacking = false;
                if (isRefreshing)
                {
                    isRefreshing = false;
                }
            });
        }


        private void Draw(int n, GameObject obj)
        {
            obj.GetComponent<Text>().text = n + Postfix;
            obj.GetComponent<DateScrollListItem>().mValue = n;
        }
    }
}
