/*
 * Gates device vibration on the shake user setting and keeps SettingHelper.shake in step with the
 * UserSettingController view model. The setting is reloaded when the kernel loads and again on
 * every LoginEvent.
 */
using System;
using UnityEngine;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;

namespace FensaBex.Common
{
    public class ShakeHelper : uFrameComponent
    {
        [Inject]
        public UserSettingController UserSettingController { get; set; }

        /// <summary>
        /// Reads through to SettingHelper.shake and discards assignments, so IsShake reflects only
        /// what the subscription in UserSetting writes there.
        /// </summary>
        private bool isShake
        {
            get { return SettingHelper.shake; }
            set {}
        }

        public bool IsShake
        {
            private get => isShake;
            set => isShake = value;
        }

        public static ShakeHelper Instance { get; private set; }

        public void Awake()
        {
            // The last instance to wake becomes Instance.
            Instance = this;
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            UserSetting();
            IsShake = SettingHelper.shake;
            this.OnEvent<LoginEvent>().Subscribe(Login).DisposeWith(this);
        }

        private void Login(LoginEvent evt)
        {
            UserSetting();
        }

        private void UserSetting()
        {
            UserSettingController = uFrameKernel.Container.Resolve<UserSettingController>();
            UserSettingController.InitializeUserSetting(UserSettingController?.SingletonVM);
            // DisposeWith ties this subscription to the component's lifetime.
            UserSettingController?.SingletonVM?.EnableShakeProperty.Subscribe(p =>
            {
                SettingHelper.shake = p;
                isShake = p;
            }).DisposeWith(this);
        }

        public void Shake()
        {
            if (IsShake)
            {
                Handheld.Vibrate();
            }
            else
            {
                // Logs instead of vibrating when the setting is off.
                Debug.Log("震动被禁止");
            }
        }

        static bool isAndroid()
        {
            return true;
        }
    }
}
