/*
 * Holds the user's nickname and icon as observable properties plus a GetUserInfo signal, all
 * created in Bind. ExecuteGetUserInfo pushes a command with this view model as Sender through the
 * signal. Only UserNick is serialized; Read and Write skip the Icon texture, but FillProperties
 * still lists it for binding. The signal is reported as a command with no parameter.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;

    public class UserInfoViewModelBase : ViewModel
    {
        private P<string> _UserNickProperty;
        private P<Texture2D> _IconProperty;
        /// <summary>
        /// Null until Bind, so calling ExecuteGetUserInfo before Bind throws a
        /// NullReferenceException.
        /// </summary>
        private Signal<GetUserInfoCommand> _GetUserInfo;

        public UserInfoViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<string> UserNickProperty { get => _UserNickProperty; set => _UserNickProperty = value; }
        public virtual string UserNick { get => UserNickProperty.Value; set => UserNickProperty.Value = value; }
        public virtual P<Texture2D> IconProperty { get => _IconProperty; set => _IconProperty = value; }
        public virtual Texture2D Icon { get => IconProperty.Value; set => IconProperty.Value = value; }
        public virtual Signal<GetUserInfoCommand> GetUserInfo { get => _GetUserInfo; set => _GetUserInfo = value; }

        public override void Bind()
        {
            base.Bind();
            // UserIconView and UserInfoView call OnNext on this signal directly rather than
            // through ExecuteGetUserInfo.
            GetUserInfo = new Signal<GetUserInfoCommand>(this);
            _UserNickProperty = new P<string>(this, "UserNick");
            _IconProperty = new P<Texture2D>(this, "Icon");
        }

        /// <summary>
        /// Sent with this view model as Sender, as the share screen asks for the user info through it.
        /// </summary>
        public virtual void ExecuteGetUserInfo()
        {
            GetUserInfo.OnNext(new GetUserInfoCommand { Sender = this });
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Icon is not read back, so after Read it keeps its previous texture.
            UserNick = stream.DeserializeString("UserNick");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("UserNick", UserNick);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetUserInfo", GetUserInfo) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_UserNickProperty, false, false, false, false));
            // Listed although never serialized, so views can still bind to it.
            list.Add(new ViewModelPropertyInfo(_IconProperty, false, false, false, false));
        }
    }
}
