/*
 * Drives the loading screen from kernel events. Asset-bundle progress events update the slider and
 * the percentage, and the finished event leads to CheckForUpdatesCompleteEvent being published
 * after a 0.5 s delay.
 */
using FensaBex.Common;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame;
namespace FensaBex.TaldeTec.View
{
    public class LoadingGui : uFrame.Kernel.uFrameComponent
    {
        private GameObject _completeGo;
        private Slider _progressSilder;
        private Text _progressText;
        private Text _loaindingText;

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
            _progressSilder = gameObjectRef["Progress"].GetComponent<Slider>();
            _progressText = gameObjectRef["ProgressNum"].GetComponent<Text>();
            _loaindingText = gameObjectRef["LoaindingText"].GetComponent<Text>();
            _loaindingText.text = "正在初始化系统...";
            this.OnEvent<InitAssetBundlesProgressChangeEvent>().Subscribe(evt =>
            {
                OnProgressValueChanged(evt.Value, evt.ValueStr);
            });
            this.OnEvent<InitAssetBundlesFinished>().Subscribe(evt =>
            {
                // CheckForUpdatesCompleteEvent is published half a second after the finished
                // event, not at once.
                Tools.Delay(0.5f, () =>
                {
                    this.Publish(new CheckForUpdatesCompleteEvent());
                });
            });

            this.OnEvent<LoadingTipEvent_Send>().Subscribe(evt =>
            {

            });
        }

        void UpdateOk()
        {
            this.Publish(new LoadingTipEvent_Revice());
        }
        /// <summary>
        /// 加载进度
        /// </summary>
        void OnProgressValueChanged(float value, string valueStr)
        {
            _progressSilder.value = value;
            // The percentage is read back from the slider after assignment and floored, so 0.456
            // reads as 45%; the slider moves on every event, but the label changes only when
            // valueStr is non-empty.
            string number = Mathf.FloorToInt(_progressSilder.value * 100) + "%";
            if (valueStr == null || valueStr == "")
            {
                return;
            }
            _progressText.text = number;
        }
    }
}
