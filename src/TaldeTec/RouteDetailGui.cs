/*
 * Drives a route detail page. Init wires buttons, the input and event subscriptions, and sizes a
 * scrolling content area to the canvas plus a 200-unit offset. The Send, Love and Choose buttons
 * and the input field open the login page until a successful LoginEvent marks the route as logged
 * in. RefreshRecommendEvent replaces the recommendation list and reloads its table, whose item
 * callback reads that list by index. Drag handlers clamp scrolling and open the comment page when
 * a drag ends near the bottom. Update shows the send bar only for short content or when scrolled
 * near the bottom.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Common.Plugins;
using HedgehogTeam.EasyTouch;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using Newtonsoft.Json;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RouteDetailGui : BaseGui
    {
        private GameObject _sendComment;
        private RouteDetailView _routeDetailView;
        private RectTransform _content;
        private InputField _sendInput;
        /// <summary>
        /// Content height right after Init; Update measures growth against it.
        /// </summary>
        private float _contentOrignSize;
        private Vector2 _viewSize;
        private FensaBex.Common.TableView _recommendPlaceTableView;
        private List<RecommendPlaceViewModel> _recommends;
        public override void Init()
        {
            base.Init();
            var goRef = GetComponent<GameObjectRef>();
            goRef["BackBtn"].EventTriggerListener().OnClick += Back_OnClick;
            goRef["SendBtn"].EventTriggerListener().OnClick += OpenLoginGui;
            goRef["LoveBtn"].EventTriggerListener().OnClick += OpenLoginGui;
            goRef["ChooseBtn"].EventTriggerListener().OnClick += OpenLoginGui;
            _sendInput = goRef["InputField"].GetComponent<InputField>();
            _sendInput.gameObject.EventTriggerListener().OnClick += OpenLoginGui;
            _routeDetailView = goRef["DetailView"].GetComponent<RouteDetailView>();
            _sendComment = goRef["SendComment"];
            _content = goRef["Content"].GetComponent<RectTransform>();
            // Requires RouteDetail to be bound when a login succeeds.
            uFrameKernel.EventAggregator.GetEvent<LoginEvent>().Subscribe(p =>
            {
                if (p.IsSuccess)
                {
                    _routeDetailView.RouteDetail.IsLogin = true;
                }
            });
            uFrameKernel.EventAggregator.GetEvent<SetMainPathForRouteDetail>().Subscribe(p =>
            {
                GuiManager.Instance.Close(this);
            }).DisposeWith(this);
            // The list is stored before reloading because OnItemCallBack indexes into it.
            this.OnEvent<RefreshRecommendEvent>().Subscribe(p =>
            {
                _recommends = p.RecommendPlace;
                UpdateRecommend();
            }).DisposeWith(this);
            _sendInput.onValueChanged.AddListener(OnSendInputValueChange);
            _routeDetailView.ShowTextCtr.AddCarry(goRef["Middle"].GetComponent<RectTransform>());
            _routeDetailView.ShowTextCtr.AddCarry(goRef["Bottom"].GetComponent<RectTransform>());
            _routeDetailView.ShowTextCtr.ContentOffset.y = 200f;
            var canvasRectTransform = GameObject.Find("Canvas").GetComponent<RectTransform>();
            // Content is the canvas size plus the offset: a canvas 1334 tall gives content 1534
            // tall, so 200 units can scroll.
            _content.sizeDelta = canvasRectTransform.sizeDelta + _routeDetailView.ShowTextCtr.ContentOffset;
            _viewSize = canvasRectTransform.sizeDelta;
            _contentOrignSize = _content.sizeDelta.y;
        }

        /// <summary>
        /// args[0] is the route's id; setting it refreshes the page. Before the view is bound it is
        /// the view's own field, which its view model starts with.
        /// </summary>
        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] must be a boxed int, or the cast throws.
            _routeDetailView._PathId = (int)args[0];
            if (_routeDetailView.RouteDetail != null)
            {
                _routeDetailView.RouteDetail.PathId = (int)args[0];
            }
        }

        private void OnSendInputValueChange(string content)
        {
            // Only shows a hint on each change past 100 characters; the text itself is not cut.
            if (content.Length > 100)
            {
                uFrameKernel.Instance.Publish(new TaldeTec.SimpleClasses.ShowHintCommand("评论字数最多100个字"));
            }
        }
        private void Back_OnClick(GameObject go)
        {
            // The table view exists only after a recommendation refresh, so comment removal and
            // item hiding run only after one.
            if (_recommendPlaceTableView != null)
            {
                _routeDetailView.RemoveCommentItem();
                foreach (var o in _recommendPlaceTableView.GetAllItem())
                {
                    o.SetActive(false);
                }
            }
            _sendInput.text = "";
            GuiManager.Instance.Close(this);
        }

        private void OpenLoginGui(GameObject obj)
        {
            // Clicks from logged-in users do nothing here.
            if (!_routeDetailView.RouteDetail.IsLogin)
            {
                GuiManager.Instance.Open<LoginGui>();
            }
        }

        private void UpdateRecommend()
        {
            // The first refresh registers the item callback and builds the list; later ones reload
            // with the new count.
            if (_recommendPlaceTableView == null)
            {
                _recommendPlaceTableView = GetComponent<GameObjectRef>()["RecommendTableView"].GetComponent<FensaBex.Common.TableView>();
                _recommendPlaceTableView.SetItemCallBack += OnItemCallBack;
                _recommendPlaceTableView.InitList(_recommends.Count);
            }
            else
            {
                _recommendPlaceTableView.ReLoad(_recommends.Count, true, true);
            }
        }

        private void OnItemCallBack(GameObject obj, int index)
        {
            var drawPlaceItem = obj.GetComponent<DrawPlaceItem>();
            drawPlaceItem.SetData(_recommends[index]);
        }
        public async void OnDragEnd(Gesture ges)
        {
            // With content 1534 tall and a view 1334 tall, scrolling can reach 200, so releasing
            // past 150 resets to the top and opens the comment page.
            if (_content.anchoredPosition.y > _content.sizeDelta.y - _viewSize.y - 50f)
            {
                _content.anchoredPosition = Vector2.zero;
                await GuiManager.Instance.OpenAsync<RouteCommentGui>();
            }
        }

        public void OnDrag(Gesture ges)
        {
            var pos = _content.anchoredPosition;
            // Keeps the scroll between 0 and the content height minus the view height.
            pos.y = Mathf.Clamp(pos.y, 0f, _content.sizeDelta.y - _viewSize.y);
            _content.anchoredPosition = pos;
        }

        private void Update()
        {
            // The send bar shows when content grew no more than 368 past its starting height, or
            // when scrolled within 200 of the bottom. For example, with a start of 1534, a height
            // of 2000 and a view of 1334, it shows once y passes 466.
            var isScrolling = _content.sizeDelta.y - _contentOrignSize > 368;
            var isHideSendView = _content.anchoredPosition.y > _content.sizeDelta.y - _viewSize.y - 200f;
            _sendComment.SetActive(!isScrolling || isHideSendView);
        }
    }
}
