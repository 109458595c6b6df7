/*
 * Binds the nickname text and icon image to a UserInfoViewModel and exposes the current icon and
 * nickname to other screens. UserCenterGui waits for IsBound before calling ExecuteGetUserInfo,
 * since UserInfo and its properties are only usable once bound. It then passes UserIconTex and
 * UserName on when opening PersonalInfoGui.
 */
namespace TaldeTec
{
    using System;
    using FensaBex.Common;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Views;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// The signed-in user's nickname and icon, bound to UserInfoViewModel.
    /// </summary>
    public class UserInfoView : ViewBase
    {
        [SerializeField]
        protected Text _UserNickText;

        [SerializeField]
        protected Image _IconImage;

        public override Type ViewModelType
        {
            get { return typeof(UserInfoViewModel); }
        }

        public UserInfoViewModel UserInfo
        {
            get { return (UserInfoViewModel)ViewModelObject; }
        }

        public Texture2D UserIconTex
        {
            get { return UserInfo.Icon; }
        }

        public string UserName
        {
            get { return UserInfo.UserNick; }
        }

        public override void Bind()
        {
            base.Bind();
            // The text follows UserNickProperty directly, while the icon needs IconChanged to turn
            // a texture into a sprite.
            this.BindTextToProperty(_UserNickText, UserInfo.UserNickProperty);
            this.BindProperty(UserInfo.IconProperty, IconChanged);
        }

        public virtual void IconChanged(Texture2D icon)
        {
            _IconImage.ChangeImageSprite(icon);
        }

        public virtual void ExecuteGetUserInfo()
        {
            UserInfo.GetUserInfo.OnNext(new GetUserInfoCommand { Sender = UserInfo });
        }
    }
}
