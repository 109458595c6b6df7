/*
 * Shows a route's comments in a recycled table; Open requests them, and each RouteCommentEvent
 * rebuilds the table with the delivered list. Dragging past the bottom asks the view for more
 * comments, and the view's _IsFreshing flag makes one pull send one request. Close hides the
 * pooled rows and resets the view's start index, so the next Open loads from the beginning.
 */
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;

namespace TaldeTec
{
    public partial class RouteCommentGui : BaseGui
    {

        [SerializeField]
        private RoutCommentView _commentView;

        private TableView _commentTableView;

        private List<CommentItemViewModel> _comments;

        private RectTransform _content;
        private RectTransform _viewRect;

        private bool _resetCommentPos;

        public override void Init()
        {
            base.Init();
            GameObjectRef gRef = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(gRef["CommentBack"]).OnClick += (o) =>
            {
                GuiManager.Instance.Close(this);
            };
            gRef["InputField"].GetComponent<InputField>().onValueChanged.AddListener(OnSendInputValueChange);
            gRef["CommentTableView"].GetComponent<ScrollRect>().onValueChanged.AddListener(UpdateScrollRect);

            _content = gRef["Content"].GetComponent<RectTransform>();
            _viewRect = gRef["Viewport"].GetComponent<RectTransform>();

            var size = _viewRect.sizeDelta;
            // The viewport is sized to the root canvas height minus 270, for example 1334 becomes
            // 1064.
            size.y = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta.y - 270;
            _viewRect.sizeDelta = size;

            OnEvent<RouteCommentEvent>()
                .Subscribe(p =>
                {
                    _comments = p.Comments;
                    UpdateComment();
                })
                .DisposeWith(this);


        }

        public override void Open()
        {
            base.Open();
            Publish(new RefreshRouteCommentEvent());
        }

        public override void Close()
        {
            base.Close();
            if (_commentTableView != null)
            {
                foreach (var obj in _commentTableView.GetAllItem())
                {
                    obj.SetActive(false);
                }
            }
            _commentView.RouteComment.StartIndex = 0;
        }

        /// <summary>
        /// Only warns when the text passes 100 characters; the text itself is left as typed.
        /// </summary>
        private void OnSendInputValueChange(string content)
        {
            if (content.Length > 100)
            {
                Publish(new SimpleClasses.ShowHintCommand("评论字数最多100个字"));
            }
        }

        /// <summary>
        /// The TableView is fetched and given its row callback only for the first list; later lists
        /// reload in place. The scroll position is reset only when _resetCommentPos is set, and the
        /// flag is cleared afterwards.
        /// </summary>
        private void UpdateComment()
        {
            if (_commentTableView == null)
            {
                _commentTableView = GetComponent<GameObjectRef>()["CommentTableView"].GetComponent<TableView>();
                _commentTableView.SetItemCallBack += OnItemCallBack;
                _commentTableView.InitList(_comments.Count);
            }
            else
            {
                
                _commentTableView.ReLoad(_comments.Count,_resetCommentPos,true);
                _resetCommentPos = false;
            }
        }

        private void OnItemCallBack(GameObject obj, int index)
        {
            obj.GetComponent<DrawCommentItem>().SetData(_comments[index]);
        }

        /// <summary>
        /// Requests more comments while the pointer is held and the content is pulled more than 100
        /// units past its last scroll position. For example, content height 1500 with viewport 1000
        /// gives a threshold of 600. Releasing clears the flag for the next pull.
        /// </summary>
        private void UpdateScrollRect(Vector2 pos)
        {
            if (Input.GetMouseButton(0) && _content.anchoredPosition.y > _content.sizeDelta.y - _viewRect.sizeDelta.y + 100 && !_commentView._IsFreshing)
            {
                _commentView._IsFreshing = true;
                _commentView.ExecuteAddNewComments();
            }
            if (Input.GetMouseButtonUp(0))
            {
                _commentView._IsFreshing = false;
            }
        }
    }
}
