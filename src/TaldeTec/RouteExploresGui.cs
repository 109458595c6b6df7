/*
 * Slides a route's explore list panel in and out and fills its table from RefreshExplores events.
 * Every close path in this gui publishes CloseExploreListEvent, and CloseGuiHandle tweens the
 * panel, closing the gui only after a closing tween finishes. Open asks for the list and publishes
 * a non-closing event, so the panel moves to its shown position.
 */
using UnityEngine;
using FensaBex.TaldeTec.View;
using FensaBex.Common;
using UniRx;
using uFrame.Kernel;
using System.Collections.Generic;
using System;
using DG.Tweening;

namespace TaldeTec
{
    public partial class RouteExploresGui : BaseGui
    {

        [SerializeField]
        private ExploreListView _view;

        private TableView _tableView;
        private List<ExploreItemViewModel> _exploreItems;

        private GameObject _listView;
        private GameObject _tableViewGo;

        private const float ViewMoveTime = 0.25f;

        /// <summary>
        /// Anchored y values of the list panel when hidden and when shown, in canvas units.
        /// </summary>
        private const float MoveOutY = -74.81f;
        private const float MoveInY = 518.4f;

        /// <summary>
        /// MoveInY converted to screen pixels in Init; a 1920 px tall screen over a 1334-unit
        /// canvas gives about 746, and presses above that close the list.
        /// </summary>
        private float _realTopY;
        /// <summary>
        /// Set from EnableExploreLisClosetEvent; while it is true, presses above the panel do not
        /// close it.
        /// </summary>
        private bool _unClose;

        public override void Init()
        {
            base.Init();
            GameObjectRef gRef = GetComponent<GameObjectRef>();
            _listView = gRef["ListView"];
            _tableViewGo = gRef["TableView"];

            EventTriggerListener.Get(gRef["BackBtn"]).OnClick += (go) =>
            {
                Publish(new CloseExploreListEvent() { IsClose = true });
            };
            EventTriggerListener.Get(gRef["RouteDetailBtn"]).OnClick += (go) =>
            {
                GuiManager.Instance.Open<RouteDetailGui>(_view.ExploreList.RouteId);
            };
            EventTriggerListener.Get(gRef["CloseBtn"]).OnClick += (go) =>
            {
                Publish(new CloseExploreListEvent() { IsClose = true });
            };

            OnEvent<RefreshExplores>()
                .Subscribe(RefreshExploresHandle)
                .DisposeWith(this);
            OnEvent<CloseExploreListEvent>()
                .Subscribe(CloseGuiHandle)
                .DisposeWith(this);
            OnEvent<EnableExploreLisClosetEvent>().Subscribe(p => { _unClose = p.UnEnable; }).DisposeWith(this);
            _realTopY = Screen.height * MoveInY / ScreenUtils.MainCanvasSize.y;
        }

        public override void Open()
        {
            base.Open();
            Publish(new RefreshRouteExploreListEvent());
            Publish(new CloseExploreListEvent() { IsClose = false });
        }

        private void RefreshExploresHandle(RefreshExplores evt)
        {
            _exploreItems = evt.ExploreItems;
            // The TableView and its row callback are set up only for the first list; later lists
            // reload with the position reset.
            if (_tableView == null)
            {
                _tableView = _tableViewGo.GetComponent<TableView>();
                _tableView.SetItemCallBack += OnItemCallBack;
                _tableView.InitList(_exploreItems.Count);
            }
            else
            {
                _tableView.ReLoad(_exploreItems.Count, true, true);
            }
        }

        private void CloseGuiHandle(CloseExploreListEvent evt)
        {
            // With PlayAni false the duration is 0, so the panel jumps to place, and the close
            // still runs from the tween's completion callback.
            _listView.transform.rectTransform().DOAnchorPosY(evt.IsClose ? MoveOutY : MoveInY, evt.PlayAni ? ViewMoveTime : 0).onComplete = () =>
            {
                if (evt.IsClose)
                {
                    GuiManager.Instance.Close(this);
                }
            };
        }

        private void OnItemCallBack(GameObject obj, int index)
        {
            obj.GetComponent<ExploreItemView>().SetData(_exploreItems[index]);
        }

        private void Update()
        {
            if (Input.GetMouseButtonDown(0) && !_unClose)
            {
                if (Input.mousePosition.y > _realTopY)
                {
                    Publish(new CloseExploreListEvent() { IsClose = true });
                }
            }
        }
    }
}
