/*
 * Runs the splash screen. KernelLoaded records that the kernel is ready and subscribes to network
 * checks and to the asset bundles finishing, which calls Init. Init starts a countdown from Time
 * and shows the skip button. The countdown ending, or a press of the skip button, publishes
 * StartupCompleteEvent once. While loading, Update shows an error panel whose retry restarts the
 * 10-second wait.
 */
using System;
using DG.Tweening;
using FensaBex.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class StartupGui : BaseGui
    {
        public GameObject Bg;
        public Image Logo;
        public Image Advertising;
        public GameObject NextBtn;
        public Text TimeText;
        public GameObject LoadErrorGuiGB;

        /// <summary>
        /// Countdown length in seconds, copied into _time by Init.
        /// </summary>
        public float Time;
        private float _time;
        private bool _startupComplete;
        private bool _kernelLoaded;
        private bool _finish;
        private float _loadingTime;

        private LoadErrorGui _loadErrorGui;

        private bool isConnect;

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            _kernelLoaded = true;

            // Keeps the latest network result; the error-panel check in Update reads it.
            this.OnEvent<CheckNetworkEvent>().Subscribe(p => { isConnect = p.IsOK; });

            this.OnEvent<InitAssetBundlesFinished>().Subscribe(evt =>
            {
                _finish = true;
                Init();
            });
        }


        private void Awake()
        {
            // Moves three children of the background toward x 500 over 150, 180 and 170 seconds.
            Bg.transform.GetChild(2).GetChild(0).DOMoveX(500, 150).SetLoops(0, LoopType.Yoyo);
            Bg.transform.GetChild(2).GetChild(1).DOMoveX(500, 180).SetLoops(0, LoopType.Yoyo);
            Bg.transform.GetChild(2).GetChild(2).DOMoveX(500, 170).SetLoops(0, LoopType.Yoyo);

            _loadErrorGui = LoadErrorGuiGB.GetComponent<LoadErrorGui>();
            // The error panel's retry calls Reload.
            _loadErrorGui.SetAction(Reload);
        }

        public void Update()
        {
            if (_time > 0.1f && _startupComplete)
            {
                _time -= UnityEngine.Time.fixedDeltaTime;
                // The ceiling rounds up: with 2.98 left it shows "3s".
                TimeText.text = Mathf.Ceil(_time) + "s";
            }

            // Once _time falls below 0.1 this calls NextBtn_OnClick every frame, but its guard
            // lets only the first call publish.
            if (_time < 0.1f && _startupComplete)
            {
                NextBtn_OnClick(null);
            }

            // While loading, the error panel appears once 10 seconds of fixed-step time build up,
            // unless assets are finished and the network is OK; once loading goes on, it is hidden.
            if (_loadingTime < 10f && !_startupComplete && (!_finish || !isConnect))
            {
                _loadingTime += UnityEngine.Time.fixedDeltaTime;
                if (_loadingTime >= 10f)
                {
                    _loadErrorGui.ShowThis();
                }
            }
            else if (_startupComplete || _finish && isConnect)
            {
                _loadErrorGui.gameObject.SetActive(false);
            }
        }

        public override void Init()
        {
            base.Init();
            _finish = false;
            EventTriggerListener.Get(NextBtn).OnClick += NextBtn_OnClick;
            EventTriggerListener.Get(Advertising.gameObject).OnClick += Advertising_OnClick;
            // Shows children 1, 2 and 3 of this panel once loading has finished.
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(2).gameObject.SetActive(true);
            _time = Time;
            NextBtn.SetActive(true);
            // Set last, so Update starts the countdown only after _time holds the full length.
            _startupComplete = true;
            (transform.GetChild(3)).gameObject.SetActive(true);
        }

        private void Reload()
        {
            _loadErrorGui.gameObject.SetActive(false);
            _loadingTime = 0;
        }

        private void Advertising_OnClick(GameObject obj)
        {
            OpenUrl();
        }

        private void NextBtn_OnClick(GameObject obj)
        {
            // Both the countdown and the kernel must be done; clearing the flags stops later
            // clicks or Update calls from publishing again.
            if (!_startupComplete || !_kernelLoaded) return;
            _startupComplete = false;
            _kernelLoaded = false;
            _finish = false;
            this.Publish(new StartupCompleteEvent());
        }

        private void OpenUrl()
        {
            // The WWW object is built only to get back the url string of a fixed address.
            Application.OpenURL(new WWW("https://promo.example/online/taxi-static/index.html").url);
        }
    }
}
