using FensaBex.Common;
using TaldeTec;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// Checks once the kernel has loaded, prompts until location services are enabled, and checks
    /// again whenever the app returns from the background.
    /// </summary>
    public class CheckGps : uFrameComponent
    {
        public ShowPopGui showPopGui;
        
        private LBSService LBSService { get;  set; }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            LBSService = uFrameKernel.Container.Resolve<LBSService>();
            Check();
        }

        private void Check()
        {
            // A successful check is published; a failed one only shows the prompt.
            bool isOk = LBSService.IsEnable();
            if (!isOk)
            {
                ShowPop();
            }
            else
            {
                ClosePop();
                this.Publish<CheckGpsEvent>(new CheckGpsEvent { IsOK = isOk });
            }
        }

        private void ShowPop()
        {
            // Both buttons re-run the check, so the prompt keeps coming back until location is
            // enabled.
            showPopGui.ShowMessage(Common.TipMessageType.SingleBtn, "未开启GPS服务，请开启以便我们提供服务", "确认", "取消", () => { Check(); }, () => { Check(); });
        }

        private void ClosePop()
        {
           showPopGui.gameObject.SetActive(false);
        }

        private void SetGps()
        {
           
        }

        private void OnApplicationPause(bool pause)
        {
            // Runs on resume only, since the user may have changed settings outside the app. Before
            // the kernel has loaded there is no service yet; KernelLoaded makes the first check.
            if (!pause && LBSService != null)
            {
                Check();
            }
        }
    }
}
