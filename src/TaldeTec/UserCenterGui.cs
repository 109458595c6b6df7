using System.Collections;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// The user centre: the user's nickname and icon; a tap on them signs in when signed out, else opens the
    /// personal info.
    /// </summary>
    public class UserCenterGui : BaseGui
    {
        public UserInfoView UserInfoView;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["Back"]).OnClick += obj => GuiManager.Instance.Close(this);
            EventTriggerListener.Get(refs["UserInfoBtn"]).OnClick += obj =>
            {
                if (uFrameKernel.Container.Resolve<UserService>().IsLogin())
                {
                    GuiManager.Instance.Open<PersonalInfoGui>(UserInfoView.UserIconTex, UserInfoView.UserName);
                }
                else
                {
                    GuiManager.Instance.Open<LoginGui>();
                }
            };
        }

        public override void Open()
        {
            base.Open();
            StartCoroutine(GetUserInfo());
        }

        /// <summary>
        /// Asks once the user info view is bound: views bind at Start, after the screen's first Open.
        /// </summary>
        private IEnumerator GetUserInfo()
        {
            yield return new WaitUntil(() => UserInfoView.IsBound);
            UserInfoView.ExecuteGetUserInfo();
        }
    }
}
