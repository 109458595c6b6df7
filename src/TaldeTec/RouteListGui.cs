/*
 * Runs a route list panel that slides in and out, and a confirm dialog for changing the main
 * route. RefreshRouteItemsEvent replaces the items and reloads the table, while
 * OpenChangeMainRouteViewEvent stores the route id and name and shows the dialog. Confirming
 * publishes SetMainRouteEvent and ClickSelectPathEvent with those values, toggles the list and
 * hides the dialog. The backdrop and dialog are shown and hidden through scale rather than
 * activation.
 */
using System.Collections.Generic;
using System.Linq;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class RouteListGui : BaseGui
    {
        [SerializeField] private RouteElementView _view;
        private TableView _tableView;
        /// <summary>
        /// Content positions for the shown list and for the list moved 1000 units to the right.
        /// </summary>
        private readonly Vector2 _viewPos = new Vector2(0, 148);
        private readonly Vector2 _outViewPos = new Vector2(1000, 148);
        private GameObject _routeListBtnGo;
        private GameObject _routeListBtnArrowGo;
        private GameObject _routeListBgGo;

        private GameObject _content;
        private GameObject _tableViewGo;
        private GameObject _changeRouteViewGo;

        private List<RouteItemViewModel> _routeItems;

        private int _routeId;
        private string _routeName;

        public override void Init()
        {
            base.Init();
            var goRef = GetComponent<GameObjectRef>();
            _routeListBtnGo = goRef["RouteListBtn"];
            _routeListBtnArrowGo = goRef["RouteListArrow"];
            _routeListBgGo = goRef["Bg"];
            _content = goRef["Content"];
            _tableViewGo = goRef["TableView"];
            _changeRouteViewGo = goRef["ChangeRouteView"];
            _routeListBtnGo.EventTriggerListener().OnClick += RouteList_OnClick;
            _routeListBgGo.EventTriggerListener().OnClick += RouteList_OnClick;
            goRef["CancleBtn"].EventTriggerListener().OnClick += Cancle_OnClick;
            goRef["SureBtn"].EventTriggerListener().OnClick += Sure_OnClick;
            this.OnEvent<RefreshRouteItemsEvent>().Subscribe(RefreshRouteItemsHandle).DisposeWith(this);
            this.OnEvent<OpenChangeMainRouteViewEvent>().Subscribe(OpenChangeRouteViewHandle).DisposeWith(this);
        }

        /// <summary>
        /// Same as one toggle click; whether it opens depends on the arrow's current angle.
        /// </summary>
        public void FirtInApp()
        {
            RouteList_OnClick(null);
        }
        /// <summary>
        /// 点击路线列表点击
        /// </summary>
        /// <param name="obj"></param>
        private void RouteList_OnClick(GameObject obj)
        {
            // Each click turns the arrow 180 degrees, so z alternates between about 0 and 180. At
            // 180 the backdrop shows and content moves to _viewPos; at 0 both are hidden. Starting
            // from 0, the first click opens the list. The backdrop shares this handler, so tapping
            // it closes the list.
            _routeListBtnArrowGo.transform.localEulerAngles += Vector3.forward * 180;
            var z = _routeListBtnArrowGo.transform.localEulerAngles.z % 360;
            _routeListBgGo.transform.localScale = z > 90 ? Vector3.one : Vector3.zero;
            _content.transform.rectTransform().anchoredPosition = z > 90 ? _viewPos : _outViewPos;
        }

        private void Sure_OnClick(GameObject obj)
        {
            Publish<SetMainRouteEvent>(new SetMainRouteEvent()
            {
                RouteId = _routeId
            });
            Publish(new ClickSelectPathEvent() { RouteName = _routeName });
            // Toggles the list again, closing it if it was open.
            RouteList_OnClick(null);
            _changeRouteViewGo.transform.localScale = Vector3.zero;
        }

        private void Cancle_OnClick(GameObject obj)
        {
            _changeRouteViewGo.transform.localScale = Vector3.zero;
        }

        /// <summary>
        /// 刷新路线列表
        /// </summary>
        /// <param name="evt"></param>
        private void RefreshRouteItemsHandle(RefreshRouteItemsEvent evt)
        {
            _routeItems = evt.RouteItems;
            // The first refresh registers the item callback and builds the list; later ones reload
            // with the new count. The items are stored first because OnItemCallBack indexes them.
            if (_tableView == null)
            {
                _tableView = _tableViewGo.GetComponent<TableView>();
                _tableView.SetItemCallBack += OnItemCallBack;
                _tableView.InitList(_routeItems.Count);
            }
            else
            {
                _tableView.ReLoad(_routeItems.Count, false, true);
            }
        }

        private void OnItemCallBack(GameObject obj, int index)
        {
            obj.GetComponent<RouteItemView>().SetData(_routeItems[index]);
        }
        /// <summary>
        /// 开启修改当前路线页面
        /// </summary>
        /// <param name="evt"></param>
        private void OpenChangeRouteViewHandle(OpenChangeMainRouteViewEvent evt)
        {
            _routeId = evt.RouteId;
            _routeName = evt.RouteName;
            _changeRouteViewGo.transform.localScale = Vector3.one;

        }
    }
}
