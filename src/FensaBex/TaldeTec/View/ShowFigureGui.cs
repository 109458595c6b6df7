/*
 * Shows the detail screen for one figure. SetArgs reads the figure id, the explore id and an
 * optional new-figure flag, and asks ShowFigureGuiView to fetch the figure; Init wires buttons
 * that flip between the main and info views through animator triggers, open sharing, and open the
 * AR group photo. AniUpCallBack and AniDownCallBack bring the matching view to the front and hide
 * or show the AR button. On close it publishes EnableExploreLisClosetEvent and, for a new figure,
 * events that open the full footer and the backpack.
 */
using System;
using DG.Tweening;
using FensaBex.Common;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class ShowFigureGui : BaseGui
    {
        public ShowFigureGuiView View;
        
        private int _exploreId;
        private GameObject _infoView;
        private GameObject _mainView;
        private GameObject _arBtnGo;
        private GameObject _hand;
        private Animator _aniTor;
        private Text _figureName;
        
        private RectTransform _introRect;
        bool newFigure;
        
        public override void Init()
        {
            base.Init();
            View.ViewModelObject = uFrame.Kernel.uFrameKernel.Container.Resolve<ShowFigureGuiController>().Create("ShowFigure");
            _aniTor = GetComponent<Animator>();
            var gameObjectRef = GetComponent<GameObjectRef>();
            _arBtnGo = gameObjectRef["ArBtn"];
            _hand = gameObjectRef["Hand"];
            // Runs endlessly (-1 loops, Yoyo) between the hand's start and a point 50 right and 20
            // down, taking 0.8 s each way.
            _hand.transform.DOLocalMove(new Vector3(_hand.transform.localPosition.x+50, _hand.transform.localPosition.y-20, 0), 0.8f).SetLoops(-1, LoopType.Yoyo);
            _introRect = gameObjectRef["Intro"].GetComponent<RectTransform>();
            EventTriggerListener.Get(gameObjectRef["Close"]).OnClick += Close_OnClick;
            EventTriggerListener.Get(gameObjectRef["DetailBtn"]).OnClick += o =>
            {
                _introRect.anchoredPosition = Vector2.zero;
                _aniTor.SetTrigger("Up");
            };
            EventTriggerListener.Get(gameObjectRef["BackToMain"]).OnClick += o =>
            {
                _aniTor.SetTrigger("Down");
            };
            EventTriggerListener.Get(_arBtnGo).OnClick += AR_OnClick;
            EventTriggerListener.Get(gameObjectRef["ShareBtn"]).OnClick += async o =>
            {
                // The AR button is hidden while sharing and restored by the share screen's
                // BackAction.
                _arBtnGo.transform.localScale = Vector3.zero;
               var shareGui = await GuiManager.Instance.OpenAsync<ShareGui>(View.ShowFigureGui.ShareImage, View.ShowFigureGui.ShareDatePos);
               shareGui.BackAction = () =>
               {
                   _arBtnGo.transform.localScale = Vector3.one;
               };
            };
            
            _infoView = gameObjectRef["InfoView"];
            _mainView = gameObjectRef["MainView"];
        }

        private void Close_OnClick(GameObject obj)
        {
            // Resets to the main view and the AR button first, so the next opening does not start
            // on the info view.
            AniDownCallBack();
            GuiManager.Instance.Close(this);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // At least two arguments are required: args[0] is the figure id and args[1] the
            // explore id; args[2], when present, must be a boxed bool.
            _exploreId = int.Parse(args[1].ToString());
            View.ExecuteGetFigure(int.Parse(args[0].ToString()));
            if (args.Length > 2)
            {
                newFigure = (bool)args[2];
            }
        }

        public override void Close()
        {
            base.Close();
            this.Publish(new EnableExploreLisClosetEvent()
            {
                UnEnable = false

            });
            if (newFigure)
            {
                // Cleared before publishing so that a later opening without a third argument sends
                // no footer or backpack events on close.
                newFigure = false;
                Publish(new OpenMainFooterEvent()
                {
                    IsFull = true
                });
                Publish(new GotoBackpackEvent());
            }
        }

        private void AR_OnClick(GameObject obj)
        {
            Publish(new CloseExploreListEvent
            {
                IsClose = true,
                PlayAni = false
            });
            GuiManager.Instance.OpenBack<ArGroupPhotoGui>(_exploreId);
        }

        public void AniUpCallBack()
        {
            _arBtnGo.transform.localScale = Vector3.zero;
            // SetAsLastSibling draws the info view above its siblings.
            _infoView.transform.SetAsLastSibling();
        }

        public void AniDownCallBack()
        {
            _arBtnGo.transform.localScale = Vector3.one;
            _mainView.transform.SetAsLastSibling();
        }
    }
}
