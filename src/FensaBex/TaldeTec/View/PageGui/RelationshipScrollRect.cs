/*
 * Couples a parent content with whichever registered child ScrollRect is current. Each frame it
 * clamps the parent's vertical position when limiting is on, and it holds the child at zero until
 * the parent reaches ParentHeight. It also turns the QuickDrag component off while both are
 * scrolled past their limits. Kernel events pick the current child by panel name or reset its
 * position. OnDragEnd fires once each time QuickDrag goes from enabled to disabled.
 */
namespace FensaBex.TaldeTec.View.PageGui
{
    using System;
    using System.Collections.Generic;
    using Assets.Code.Common.SimpleClasses;
    using HedgehogTeam.EasyTouch;
    using Newtonsoft.Json;
    using uFrame.Kernel;
    using UnityEngine;
    using UnityEngine.UI;
    using UniRx;

    public class RelationshipScrollRect : uFrameComponent
    {
        public bool IsLimitParentMOve;
        public float ParentHeight = 1334;
        public float ParentBottom = 0;

        [SerializeField]
        private RectTransform _parentContent;
        private RectTransform _childContent;
        private ScrollRect _childScrollRect;

        private QuickDrag _quickDrag;
        /// <summary>
        /// Maps a panel name to its child ScrollRect. AddPanelScrollRect fills it, and it is read
        /// when a ResetDragNestContentEvent arrives.
        /// </summary>
        private readonly Dictionary<string, ScrollRect> _mainScrollRects = new Dictionary<string, ScrollRect>();

        /// <summary>
        /// 当滑动结束时
        /// </summary>
        public Action OnDragEnd;

        /// <summary>
        /// Edge flag that makes OnDragEnd run once per disable instead of every frame. It is
        /// cleared when QuickDrag is enabled again.
        /// </summary>
        private bool _isDragEndExcute = false;

        private void Awake()
        {
            _quickDrag = GetComponent<QuickDrag>();

            // 重新刷新
            uFrameKernel.Instance.OnEvent<ResetDragNestContentEvent>().Subscribe(p =>
            {
                // An unknown panel name clears the child, which makes Update return early. The
                // previous _childScrollRect reference is left as it was.
                if (!_mainScrollRects.ContainsKey(p.PanelName))
                {
                    _childContent = null;
                }
                else
                {
                    _childScrollRect = _mainScrollRects[p.PanelName];
                    _childContent = _childScrollRect.content;
                }

                if (_quickDrag != null)
                {
                    _quickDrag.enabled = true;
                }
            }).DisposeWith(this);


            // 重新置位
            uFrameKernel.Instance.OnEvent<ResetDragScrollContentPosEvent>().Subscribe(p =>
            {
                if (_childContent != null)
                {
                    _childContent.anchoredPosition = Vector2.zero;
                }
            }).DisposeWith(this);
        }

        public void AddPanelScrollRect(string panel, ScrollRect scrollRect)
        {
            // Dictionary.Add throws on a panel name that is already registered.
            _mainScrollRects.Add(panel, scrollRect);
        }

        private void Update()
        {
            if (_childContent == null || _parentContent == null)
            {
                return;
            }

            if (IsLimitParentMOve)
            {
                var parentPos = _parentContent.anchoredPosition;
                parentPos.y = Mathf.Clamp(parentPos.y, ParentBottom, ParentHeight);
                _parentContent.anchoredPosition = parentPos;
            }

            var childPos = _childContent.anchoredPosition;
            if (childPos.y < 0)
            {
                _childScrollRect.StopMovement();
                childPos.y = 0;
            }
            // With ParentHeight 1334, a parent at 1333.995 counts as reached, because 1334.005 is
            // not below 1334, so the child may scroll. A parent at 1333 keeps the child at 0.
            if (_parentContent.anchoredPosition.y + 0.01 < ParentHeight)
            {
                childPos.y = 0;
            }

            _childContent.anchoredPosition = childPos;

            _quickDrag.enabled = !(_childContent.anchoredPosition.y > 0.1 &&
                                   _parentContent.anchoredPosition.y > ParentHeight - 0.1);

            if (!_quickDrag.enabled && !_isDragEndExcute)
            {
                _isDragEndExcute = true;
                if (OnDragEnd != null)
                {
                    OnDragEnd();
                }
            }
            else if (_quickDrag.enabled)
            {
                _isDragEndExcute = false;
            }
        }
    }
}
