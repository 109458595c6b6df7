/*
 * Shows the bound UserInfoViewModel's icon in an Image. Bind subscribes IconChanged to
 * IconProperty, so each new texture becomes the sprite, and RefreshData fires GetUserInfo with
 * that view model as sender.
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
    /// The signed-in user's icon (UserInfoViewModel.Icon), e.g. on the main screen's user entry.
    /// </summary>
    public class UserIconView : ViewBase
    {
        [SerializeField]
        protected Image _IconImage;

        public override Type ViewModelType
        {
            get { return typeof(UserInfoViewModel); }
        }

        public UserInfoViewModel UserInfo
        {
            // Casts the bound object, so a view model of another type throws InvalidCastException
            // here.
            get { return (UserInfoViewModel)ViewModelObject; }
        }

        public override void Bind()
        {
            base.Bind();
            // Subscribes through the view, so every later change of Icon is passed to IconChanged.
            this.BindProperty(UserInfo.IconProperty, IconChanged);
        }

        public virtual void IconChanged(Texture2D icon)
        {
            _IconImage.ChangeImageSprite(icon);
        }

        /// <summary>
        /// Loads the icon again.
        /// </summary>
        public void RefreshData()
        {
            UserInfo.GetUserInfo.OnNext(new GetUserInfoCommand { Sender = UserInfo });
        }
    }
}
