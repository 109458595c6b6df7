/*
 * Settings menu that resolves UserService from the uFrame container in Init and routes each button
 * to a screen through GuiManager. Open slides the panel in from x = -1000 and calls Refresh, while
 * Close slides it out before the base class closes it. The account button checks asynchronously
 * whether the user still has the default password and opens either the add-password or the
 * update-password screen. Logout only reveals a confirmation panel, and the header is created
 * asynchronously.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using TaldeTec;
using uFrame.Kernel;
using DG.Tweening;

namespace FensaBex.TaldeTec.View
{
    public class PersonalSettingGui : BaseGui
    {
        public UserService UserService { get; set; }
        private GameObject _logoutConfirmPanel;
        public override void Init()
        {
            base.Init();
            // Resolved once in Init; Account_OnClick depends on it being set.
            UserService = uFrameKernel.Container.Resolve<UserService>();
            
            GameObjectRef reference = GetComponent<GameObjectRef>();

            EventTriggerListener.Get(reference["Back"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(reference["Account"]).OnClick += Account_OnClick;
            EventTriggerListener.Get(reference["Help"]).OnClick += Help_OnClick;
            EventTriggerListener.Get(reference["Problem"]).OnClick += Problem_OnClick;
            EventTriggerListener.Get(reference["GoodReputation"]).OnClick += GoodReputation_OnClick;
            EventTriggerListener.Get(reference["Law"]).OnClick += Law_OnClick;
            EventTriggerListener.Get(reference["Privacy"]).OnClick += Privacy_OnClick;
            EventTriggerListener.Get(reference["AboutApp"]).OnClick += AboutApp_OnClick;
            EventTriggerListener.Get(reference["Logout"]).OnClick += Logout_OnClick;

            // Held so Logout_OnClick can reveal it; nothing in this class hides it again.
            _logoutConfirmPanel = reference["LogoutConfirmPanel"];
            // Not awaited, so Init returns before the header has its title and back button.
            OpenHeader(reference);
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateHeaderAsync(refs["Head"].transform);
            header.Init(this, "设置");
            header.HasBackBtn = true;
        }

        public override void Open()
        {
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000, 0).OnComplete(() =>
            {
                base.Open();
            });
            _rectTransform.DOAnchorPosX(0, 0.35f);

            // Refresh runs immediately rather than after the slide-in tween completes.
            Refresh();
        }

        public override void Close()
        {
            _rectTransform.DOAnchorPosX(-1000, 0.35f).OnComplete(() =>
            {
                base.Close();
            });
        }


        public override void Refresh()
        {
            base.Refresh();
            
        }

        void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        async void Account_OnClick(GameObject obj)
        {
            // A default password opens SetPasswordGui in AddPassword mode once it has loaded;
            // otherwise UpdatePasswordGui opens.
            if (await UserService.IsDefaultPassword())
            {
                var gui = (await GuiManager.Instance.OpenAsync<SetPasswordGui>());
                // The entry mode is set only after OpenAsync completes, on the instance it
                // returns.
                gui.SetEntryMode(SetPasswordGui.EntryMode.AddPassword);
            }
            else
            {
                GuiManager.Instance.Open<UpdatePasswordGui>();
            }
            
        }

        void Help_OnClick(GameObject obj)
        {
            print("帮助中心");
            GuiManager.Instance.Open<HelpCenterGui>();
        }

        void Problem_OnClick(GameObject obj)
        {
            print("Problem");
            GuiManager.Instance.Open<OpinionGui>();
        }

        void GoodReputation_OnClick(GameObject obj)
        {
            // Only logs; no screen is opened.
            print("GoodReputation");
        }

        void Law_OnClick(GameObject obj)
        {
            print("Law");
            GuiManager.Instance.Open<LawGui>();
        }

        void Privacy_OnClick(GameObject obj)
        {
            print("Privacy");
            GuiManager.Instance.Open<PrivacyGui>();
        }

        void AboutApp_OnClick(GameObject obj)
        {
            print("AboutApp");
            GuiManager.Instance.Open<AboutUsGui>();
        }

        void Logout_OnClick(GameObject obj)
        {
            // Only shows the confirmation panel; the logout itself is not started here.
            _logoutConfirmPanel.SetActive(true);

        }
    }
}
