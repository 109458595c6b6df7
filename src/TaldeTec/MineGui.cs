/*
 * Drives the user's own footer page. Init sizes the scroll area to the screen, wires the
 * navigation buttons and subscribes to award-view events that fill two award slots. Open publishes
 * award and grade refresh requests, and the subscription made in Init redraws the slots when a
 * RefreshMineAwardsViewEvent arrives. The three ad buttons are wired later, once the ad list has
 * loaded.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;


namespace TaldeTec
{
    public class MineGui : FooterPanel
    {
        public UserInfoView UserInfoView;

        [SerializeField]
        AwardItemView[] _awardItemViews;

        private const float FullScreenStateHightOther = 1120f; //不包括顶部标题的高
        private GameObject _noContentGo;
        private GameObject _noAwardGo;

        private ServeService ServeService { get; set; }

        protected override void Init(GameObjectRef refs)
        {
            base.Init(refs);

            SetAdBtnEvent(refs);

            _noContentGo = refs["NoContent"];
            _noAwardGo = refs["NoAward"];
            var scrollRect = MainScrollRect.GetComponent<RectTransform>();
            var scrollSize = scrollRect.sizeDelta;
            // The height scales with the screen and then drops a fixed 132; with a scale of 1 it
            // is 1120 - 132 = 988.
            scrollSize.y = FullScreenStateHightOther * ScreenUtils.OneSideLocalScale() - 132;
            scrollRect.sizeDelta = scrollSize;
            // The normalized y is 0 at the bottom end, so the no-content object shows only while
            // the content is dragged past the bottom.
            scrollRect.GetComponent<ScrollRect>().onValueChanged.AddListener(pos => { _noContentGo.SetActive(pos.y < 0); });

            EventTriggerListener.Get(refs["SettingBtn"]).OnClick += obj => { GuiManager.Instance.Open<PersonalSettingGui>(); };

            EventTriggerListener.Get(refs["RecordBtn"]).OnClick += obj => { GuiManager.Instance.Open<TradingRecordGui>(); };

            EventTriggerListener.Get(refs["GradeBtn"]).OnClick += obj => { this.Publish(new GotoShopEvent()); };

            // PersonalInfoGui reads args[0] as the icon texture and args[1] as the name.
            EventTriggerListener.Get(refs["UserInfoBtn"]).OnClick += obj => { GuiManager.Instance.Open<PersonalInfoGui>(UserInfoView.UserIconTex, UserInfoView.UserName); };
            EventTriggerListener.Get(refs["MoreBtn"]).OnClick += obj => { GuiManager.Instance.Open<MyAwardsGui>(); };

            // Only the first two awards are shown; slots are hidden by scaling them to zero. With
            // 3 awards both slots fill; with 1, slot 1 hides; with 0, both hide and the no-award
            // object shows.
            this.OnEvent<RefreshMineAwardsViewEvent>().Subscribe(p =>
            {
                if (p.Awards.Count > 1)
                {
                    _awardItemViews[0].SetViewModel(p.Awards[0]);
                    _awardItemViews[1].SetViewModel(p.Awards[1]);
                    _awardItemViews[0].transform.localScale = Vector3.one;
                    _awardItemViews[1].transform.localScale = Vector3.one;
                }
                else if (p.Awards.Count > 0)
                {
                    _awardItemViews[0].SetViewModel(p.Awards[0]);
                    _awardItemViews[0].transform.localScale = Vector3.one;
                    _awardItemViews[1].transform.localScale = Vector3.zero;
                }
                else
                {
                    _awardItemViews[0].transform.localScale = Vector3.zero;
                    _awardItemViews[1].transform.localScale = Vector3.zero;
                }

                _noAwardGo.transform.localScale = p.Awards.Count == 0 ? Vector3.one : Vector3.zero;
            }).DisposeWith(this);
        }

        public override void Open()
        {
            base.Open();
            this.Publish(new RefreshMineAwardsEvent() {ForMine = true});
            this.Publish(new RefreshUserGradeEvent());
        }

        /// <summary>
        /// Runs as async void from Init, so the ad buttons get their handlers only after
        /// GetCYTANOAds returns. The food, movie and right buttons open the Url of ads 0, 1 and 2.
        /// </summary>
        private async void SetAdBtnEvent(GameObjectRef refs)
        {
            ServeService = uFrame.Kernel.uFrameKernel.Container.Resolve<ServeService>();
            List<CYTANOAdDto> ads = await ServeService.GetCYTANOAds();

            EventTriggerListener.Get(refs["FoodBtn"]).OnClick += obj => { Application.OpenURL(ads[0].Url);};
            EventTriggerListener.Get(refs["MovieBtn"]).OnClick += obj => { Application.OpenURL(ads[1].Url); };
            EventTriggerListener.Get(refs["RightBtn"]).OnClick += obj => { Application.OpenURL(ads[2].Url); };
        }
    }
}
