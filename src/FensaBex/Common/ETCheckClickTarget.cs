/*
 * Decides on each left mouse release whether it was a click and, if so, whether it landed on
 * watched UI rectangles, reporting through OnHitTarget. A press counts as a click only when the
 * pointer did not move at all and was held no more than 0.4 seconds. OutTargets are tested first,
 * and a hit there reports false and stops. Otherwise a hit on any entry in targets reports true,
 * and a miss reports false only if targets is not empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class ETCheckClickTarget : MonoBehaviour
    {
        /// <summary>
        /// UI对象上
        /// </summary>
        public List<RectTransform> targets = new List<RectTransform>();

        /// <summary>
        /// UI对象外
        /// </summary>
        public List<RectTransform> OutTargets = new List<RectTransform>();

        public Delegates.NotifierBool OnHitTarget;

        private Vector3 mouseDownPosition = Vector3.zero;

        private Ray _customRay = new Ray();
        private RaycastHit _objHit;
        private Canvas canvas;
        private double _touchTimeDown;
        private double _touchTimeUp;

        void Awake()
        {
            Init();
        }

        public void Init()
        {
            // Needs a scene object named Canvas at Awake; its render mode picks which hit test
            // RectContainsScreenPoint uses.
            canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        }

        #region 生命周期

        public void Reset()
        {
        }

        #endregion

        /// <summary>
        /// Turns the pivot-relative local rect into a world-space rect by scaling it by lossyScale
        /// and adding the pivot's world position; rotation is not applied. Example: rect x -50,
        /// width 100, scale 1 and position x 200 give a span from 150 to 250.
        /// </summary>
        public Rect GetSpaceRect(RectTransform rect)
        {
            Rect spaceRect = rect.rect;
            Vector3 pos = rect.position;
            spaceRect.x = spaceRect.x * rect.lossyScale.x + pos.x;
            spaceRect.y = spaceRect.y * rect.lossyScale.y + pos.y;
            spaceRect.width *= rect.lossyScale.x;
            spaceRect.height *= rect.lossyScale.y;
            return spaceRect;
        }

    /// <summary>
    /// UI对象上的点，不是固定在屏幕上的点
    /// </summary>
    /// <param name="point"></param>
    /// <param name="rect"></param>
    /// <returns></returns>
    public bool RectContainsScreenPoint(Vector3 point, RectTransform rect)
    {
        // On an overlay canvas, world coordinates equal screen pixels, so the plain rect test
        // below is enough; other modes project through the UI camera.
        if (canvas.renderMode != RenderMode.ScreenSpaceOverlay)
        {
            return RectTransformUtility.RectangleContainsScreenPoint(rect, point, CameraHelper.Instance.UiCamera);
        }

        //传入当前对象的区域和鼠标屏幕坐标，判定鼠标是否位于这个多边形之内
        return GetSpaceRect(rect).Contains(point);
    }

        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                mouseDownPosition = Input.mousePosition;
                // Real time is used so a paused or slowed Time.timeScale does not change the 0.4
                // second limit.
                _touchTimeDown = Time.realtimeSinceStartup;
            }


            if (Input.GetMouseButtonUp(0))
            {
               var mouseUpPosition = Input.mousePosition;
                this._touchTimeUp = Time.realtimeSinceStartup;

               // Exact equality, so a drag of even one pixel cancels the click.
               if (this.mouseDownPosition.x != mouseUpPosition.x ||
                    this.mouseDownPosition.y != mouseUpPosition.y)
                    return; //按下时鼠标的位置和放开时位置不满足,判定为非点击事件

                if(this._touchTimeUp - this._touchTimeDown > 0.4f) return;  //按下时间过长，非点击事件
                
                bool iKnow=false;
                for (int i = 0; i < OutTargets.Count; i++)
                {
                    //检测UI对象是否包含当前的鼠标屏幕坐标
                    if (RectContainsScreenPoint(mouseUpPosition, OutTargets[i]))
                    {
                        OnHitTarget?.Invoke(false);
                        iKnow = true;
                        break;
                    }
                }

                if(iKnow) return;

                // Reached only if no OutTargets rect was hit. With an empty targets list, no
                // callback fires at all.
                for (int i = 0; i < targets.Count; i++)
                {
                    //检测UI对象是否包含当前的鼠标屏幕坐标
                    if (RectContainsScreenPoint(mouseUpPosition, targets[i]))
                    {
                        OnHitTarget?.Invoke(true);
                        return;
                    } 
                }

                //未包含在当前对象内，回调false通知点击了外部
                if (targets.Count > 0)
                    OnHitTarget?.Invoke(false);
            }
        }

        /// <summary>
        /// 设置外部点击对象
        /// </summary>
        /// <param name="obj"></param>
        public void AddOutTarget(RectTransform obj)
        {
            // Add and remove both keep each list free of duplicates, so one removal undoes any
            // number of adds.
            if (!OutTargets.Contains(obj))
            {
                OutTargets.Add(obj);
            }
        }

        public void RemoveOutTarget(RectTransform obj)
        {
            if (OutTargets.Contains(obj))
            {
                OutTargets.Remove(obj);
            }
        }

        public void AddTarget(RectTransform obj)
        {
            if (!targets.Contains(obj))
            {
                targets.Add(obj);
            }
        }

        public void RemoveTarget(RectTransform obj)
        {
            if (targets.Contains(obj))
            {
                targets.Remove(obj);
            }
        }
    }
}
