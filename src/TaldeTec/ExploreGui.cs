/*
 * Slide-in summary panel for one point on a route. SetArgs reads the route id and point id from
 * args. Each appearance resets the header's position and borrows a fresh timer whose tick closes
 * the panel. The header can only be dragged left: released past half the screen it slides out and
 * closes, otherwise it springs back. The explore button opens ExploreEventGui with the point id
 * and closes this panel.
 */
using FensaBex.Common;
using DG.Tweening;
using uFrame.Kernel;
using uFrame.IOC;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using HedgehogTeam.EasyTouch;
using UnityEngine;

namespace TaldeTec
{
    public class ExploreGui : BaseGui
    {

        protected QuickDrag _headerDrag;

        protected int routeId;

        protected int exploreId;

        protected Timer _timer;

        protected AudioHelper _audioHelper;

        public override void Init()
        {
            base.Init();
            var goRef = GetComponent<GameObjectRef>();

            _headerDrag = goRef["Header"].GetComponent<QuickDrag>();
            _headerDrag.onDrag = new QuickDrag.OnDrag();  //设置可拖动对象时的回调
            _headerDrag.onDrag.AddListener(OnHeaderDrag);
            _headerDrag.onDragEnd = new QuickDrag.OnDragEnd();  //设置拖动结束俊回调
            _headerDrag.onDragEnd.AddListener(OnHeaderDragEnd);
            _headerDrag.enablePickOverUI = true;
            _headerDrag.isStopOncollisionEnter = true;

            EventTriggerListener.Get(goRef["LeftLerp"].gameObject).OnClick += LeftLerpBtn_OnClick;
            EventTriggerListener.Get(goRef["ExploreBtn"].gameObject).OnClick += ExploreBtn_OnClick;
        }
        public override void SetArgs()
        {
            base.SetArgs();
            // Both args are parsed from their string form, so the caller must pass two values
            // whose text is an integer.
            routeId = int.Parse(args[0].ToString());
            exploreId = int.Parse(args[1].ToString());
        }
        public override void OnAppearStart()
        {
            ShowStyle = ShowStyle.MoveLeft;
            //如果位置不对 
            _headerDrag.transform.localPosition = new Vector3(0, _headerDrag.transform.localPosition.y, 0);
            // Any timer still held is returned before a new one is borrowed, so at most one is
            // owned at a time; Close returns it the same way.
            if (_timer != null)
            {
                TimerService.Instance.ReturnTimer(_timer);
                _timer = null;
            }
            _timer = TimerService.Instance.BorrowTimer(5, 1);
            _timer.onTimer += OnTimer;
            _timer.Play();
        }

        public override void Close()
        {
            base.Close();
            if (_timer != null)
            {
                TimerService.Instance.ReturnTimer(_timer);
                _timer = null;
            }
            if (_audioHelper != null)
            {
                _audioHelper = null;
            }
        }

        private void OnTimer()
        {
            GuiManager.Instance.Close(this);
        }

        public void OnHeaderDrag(Gesture gestrue)
        {
            // Clamps x at 0, so the header can only be pulled left of its rest position.
            if (_headerDrag.transform.localPosition.x >= 0)
            {
                _headerDrag.transform.localPosition = new Vector3(0,
                    _headerDrag.transform.localPosition.y,
                    _headerDrag.transform.localPosition.z);
            }
        }
        public void OnHeaderDragEnd(Gesture gesture)
        {
            // Screen.width / 2 is integer division, and both tweens move at one screen width per
            // 0.35 s. With a width of 1080, a release at x = -270 lies right of -540 and returns
            // to 0 in 270 / 3085.7 ≈ 0.09 s. A release at x = -700 slides to -1080 in 380 / 3085.7
            // ≈ 0.12 s and then closes the panel.
            if (_headerDrag.transform.localPosition.x > -1 * Screen.width / 2)
            {
                _headerDrag.transform.DOLocalMoveX(0, (_headerDrag.transform.localPosition.x * -1) / (Screen.width / 0.35f));
            }
            else
            {
                _headerDrag.transform.DOLocalMoveX(-1 * Screen.width, (_headerDrag.transform.localPosition.x + Screen.width) / (Screen.width / 0.35f)).OnComplete(() =>
                {
                    GuiManager.Instance.Close(this);
                });
            }
        }

        private void LeftLerpBtn_OnClick(GameObject obj)
        {
           GuiManager.Instance.Close(this);
        }
        
        private void ExploreBtn_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<ExploreEventGui>(exploreId);
            GuiManager.Instance.Close(this);
        }
    }
}
