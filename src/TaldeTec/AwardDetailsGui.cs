/*
 * Award detail screen: it shows an award, lets a logged-in user open an exchange panel and
 * exchange points, and reports the exchange result. SetData fills the detail and exchange views
 * and starts a coroutine that resizes the scroll content once the award content has a height.
 * Exchange results arrive as AddUserAwardEvent from the event aggregator, subscribed in Init and
 * released with this object. The login state, read from UserService, decides whether the login
 * hint is shown and whether exchange is allowed.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System.Collections;
using Assets.Code.Grade.Services;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    public class AwardDetailsGui : BaseGui
    {
        /// <summary>
        /// Looked up once in Init from GameObjectRef; the Text fields hold the award cost, the cost
        /// copied into the exchange panel and the user's current points.
        /// </summary>
        private GameObject mExchange;
        private Text mGradeText;
        private Text mAwardGradeText;
        private Text mUserGrade;
        private GameObject mAwardHintToast;
        public AwardDetailView AwardDetailView;
        public UserGradeView UserGradeView;
        public ExchangeAwardView ExchangeAwardView;
        public GameObject _Content;
        public GameObject _Middle;
        public GameObject _AwardContent;
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            mExchange = refs["Exchange"];

            mAwardHintToast = refs["AwardHintToast"];

            mGradeText = refs["Cost"].GetComponent<Text>();
            mAwardGradeText = refs["AwardGrade"].GetComponent<Text>();

            mUserGrade = refs["UserGrade"].GetComponent<Text>();

            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(refs["GetAward"]).OnClick += GetAward_OnClick;
            EventTriggerListener.Get(refs["Close"]).OnClick += CloseExchange_OnClick;
            EventTriggerListener.Get(refs["GetBtn"]).OnClick += GetBtn_OnClick;
            EventTriggerListener.Get(refs["AwardHintToast"]).OnClick += AwardHintToast_OnClick;
            // DisposeWith ties the subscription to this component, so results stop arriving once
            // it is destroyed.
            uFrameKernel.EventAggregator.GetEvent<AddUserAwardEvent>().Subscribe(
    HandleOnAddAwardEvent).DisposeWith(this);
        }

        public override void Open()
        {
            base.Open();
            Reset();
        }
        /// <summary>
        /// Every open starts with the exchange panel hidden, and the login hint is shown only to
        /// users who are not logged in.
        /// </summary>
        void Reset()
        {
            mExchange.SetActive(false);
            if (UserService.Instance.IsLogin())
            {
                mAwardHintToast.SetActive(false);
                return;
            }
            mAwardHintToast.SetActive(true);
        }
        void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
        /// <summary>
        /// The award's id goes to the exchange view, which later uses it when Exchange is called.
        /// </summary>
        public void SetData(AwardStore awardStore)
        {
            AwardDetailView.SetData(awardStore);
            ExchangeAwardView.SetData(awardStore.AwardId);
            StartCoroutine(GetSize());
        }
        void RefreshUserGrade()
        {
            UserGradeView.RefreshData();
        }
        /// <summary>
        /// Logged-out users get a prompt and the panel stays closed; otherwise points are refreshed
        /// and the cost is copied into the exchange panel before it is shown.
        /// </summary>
        void GetAward_OnClick(GameObject obj)
        {
            if (!UserService.Instance.IsLogin())
            {
                Toast.Instance.ShowMessage("请先登录");
                return;
            }
            RefreshUserGrade();
            mAwardGradeText.text = mGradeText.text;
            mExchange.SetActive(true);
        }
        void CloseExchange_OnClick(GameObject obj)
        {
            mExchange.SetActive(false);
        }
        void GetBtn_OnClick(GameObject obj)
        {
            print("我的兑换");
            // Both values are parsed as integers, so non-numeric text throws here; the exchange
            // goes ahead when the cost equals the user's points.
            if (int.Parse(AwardDetailView._AwardGrade) > int.Parse(mUserGrade.text))
            {
                Toast.Instance.ShowMessage("积分不足");
                return;
            }
            ExchangeAwardView.Exchange();
        }
        /// <summary>
        /// On success the user's points are refreshed and ToMyAward is scheduled by name two
        /// seconds later; on failure only a message is shown.
        /// </summary>
        private void HandleOnAddAwardEvent(AddUserAwardEvent evt)
        {
            if (evt.isSucceed)
            {

                Toast.Instance.ShowMessage("兑换奖励成功");
                RefreshUserGrade();
                Invoke("ToMyAward", 2);
            }
            else
            {
                Toast.Instance.ShowMessage("兑换奖励失败");
            }
        }

        private void ToMyAward()
        {
        }
        void AwardHintToast_OnClick(GameObject obj)
        {
            if (!UserService.Instance.IsLogin())
            {
                Toast.Instance.ShowMessage("请先登录");
            }
        }

        /// <summary>
        /// Sizes captured before waiting are the starting layout; after the award content gains a
        /// height, the content becomes middle height plus award content height, e.g. 300 + 500 =
        /// 800 from 400, and is moved down by (800 - 400) / 2 = 200 so its top edge stays in place.
        /// </summary>
        IEnumerator GetSize()
        {
            Vector2 contentSize = _Content.GetComponent<RectTransform>().sizeDelta;
            Vector2 middleSize = _Middle.GetComponent<RectTransform>().sizeDelta;
            yield return new WaitWhile(() =>
            {
                return ContentSize();
            });
            
            Vector2 secondSize = _AwardContent.GetComponent<RectTransform>().sizeDelta;

            _Content.GetComponent<RectTransform>().sizeDelta = new Vector2(contentSize.x, middleSize.y + secondSize.y);

            var x = _Content.GetComponent<RectTransform>().anchoredPosition3D.x;
            var z = _Content.GetComponent<RectTransform>().anchoredPosition3D.z;
            var y = _Content.GetComponent<RectTransform>().anchoredPosition3D.y - (_Content.GetComponent<RectTransform>().sizeDelta.y - contentSize.y) / 2;
            _Content.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(x, y, z);
        }

        /// <summary>
        /// True while the award content still has zero height, which keeps the WaitWhile in GetSize
        /// waiting.
        /// </summary>
        bool ContentSize()
        {
            if (_AwardContent.GetComponent<RectTransform>().sizeDelta.y == 0)
            {
                return true;
            }
            return false;
        }
    }
}
