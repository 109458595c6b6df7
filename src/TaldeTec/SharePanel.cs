/*
 * Lets the user share an image to a social platform. Awake maps each share button's GameObject
 * name to a PlatformType and wires all four buttons to one click handler. A click starts a
 * 1.5-second lockout, records the platform, and configures a ThirdShareGui with ImagePath before
 * calling PlayShare; that GUI is created once and then reused. Callers set ImagePath and the
 * Action callbacks. ShareCallback fires on the share GUI's success event, and OnDisable clears
 * ImagePath and hides Frame.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using cn.sharesdk.unity3d;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

namespace TaldeTec
{
    public class SharePanel : uFrame.Kernel.uFrameComponent
    {
        [HideInInspector]
        public string ImagePath;
        [HideInInspector]
        public Rect ShotRect;
        public Action ShareAppearCallback;
        public Action ShareCallback;
        public Action BackAcion;
        public GameObject Frame;
        private Image _shareImage;
        /// <summary>
        /// Keyed by button name, so the four buttons need distinct names or Add throws on the
        /// duplicate key.
        /// </summary>
        private readonly Dictionary<string, PlatformType> _platformTypesMap = new Dictionary<string, PlatformType>();
        /// <summary>
        /// Set while the lockout coroutine runs; OnEnable and OnDisable reset it so each new
        /// showing starts unlocked.
        /// </summary>
        private bool _isForbiden;
        private PlatformType _platformType;
        private ThirdShareGui _thirdShareGui;
        public void Awake()
        {
            var refs = GetComponent<GameObjectRef>();

            _shareImage = refs["ShareImage"].GetComponent<Image>();

            _platformTypesMap.Add(refs["SharePYBtn"].name, PlatformType.Pengyou);
            _platformTypesMap.Add(refs["ShareQQBtn"].name, PlatformType.QZone);
            _platformTypesMap.Add(refs["ShareWXBtn"].name, PlatformType.WeChat);
            _platformTypesMap.Add(refs["ShareWeiboBtn"].name, PlatformType.SinaWeibo);

            EventTriggerListener.Get(refs["SharePYBtn"]).OnClick += Share_OnClick;
            EventTriggerListener.Get(refs["ShareWXBtn"]).OnClick += Share_OnClick;
            EventTriggerListener.Get(refs["ShareWeiboBtn"]).OnClick += Share_OnClick;
            EventTriggerListener.Get(refs["ShareQQBtn"]).OnClick += Share_OnClick;
            EventTriggerListener.Get(refs["OtherBack"]).OnClick += o => BackAcion?.Invoke();
            
        }

        void OnEnable()
        {
            _isForbiden = false;
        }

        void OnDisable()
        {
            ShowFrame(false);
            ImagePath = null;
            _isForbiden = false;
        }

        protected override void OnDestroy()
        {
            RemoveCallBack();
            base.OnDestroy();
           
        }

        public void ShowFrame(bool isShow)
        {
            Frame.SetActive(isShow);
        }

        /// <summary>
        /// Example: of two clicks one second apart only the first shares, while a click 1.5 seconds
        /// or more later goes through.
        /// </summary>
        IEnumerator ForbiddenShare()
        {
            _isForbiden = true;
            yield return new WaitForSeconds(1.5f);
            _isForbiden = false;
        }

        void Share_OnClick(GameObject obj)
        {
            if (_isForbiden)
                return;
            StartCoroutine(ForbiddenShare());
            // obj.name must be one of the keys added in Awake, or the lookup throws
            // KeyNotFoundException.
            Share(_platformTypesMap[obj.name]);
        }

        void Share(PlatformType type)
        {
            _platformType = type;
            InitShare(ImagePath); 
        }

        /// <summary>
        /// ShareAppearCallback fires before the await. The share GUI is created under this
        /// transform on first use, and OnShareSuccess is subscribed only then.
        /// </summary>
        private async void InitShare(string v1)
        {
            ShareAppearCallback?.Invoke();
            if (_thirdShareGui == null)
            {
                _thirdShareGui =
                    await GuiManager.Instance.CreateUIGameObject<ThirdShareGui>(transform, false);
                _thirdShareGui.shareSuccess += OnShareSuccess;
            }

            /// 设置中间那个platformType平台  
            _thirdShareGui.SetPlatformType(new List<PlatformType>{PlatformType.WeChat,PlatformType.QQ,PlatformType.SinaWeibo});
            /// 设置分享图片 
            _thirdShareGui.SetCommonArgs(2, "", "", "", "", "", "", v1, "", "", "");
            
            // _platformType is read after the await, so it holds the platform of the most recent
            // click.
            _thirdShareGui.InitData(_platformType);
            _thirdShareGui.PlayShare();
        }
        private void OnShareSuccess()
        {
            ShareCallback?.Invoke();
        }

        /// <summary>
        /// Detaches the success handler from the share GUI when this panel is destroyed.
        /// </summary>
        private void RemoveCallBack()
        {
            if (_thirdShareGui != null)
            {
                _thirdShareGui.shareSuccess -= OnShareSuccess;
            }
        }
    }
}
