/*
 * Runs a network check once the kernel loads and again on every retry from the error panel,
 * publishing CheckNetworkEvent with the result each time. On failure NetErrorGui appears half a
 * second later; its retry button hides it and reruns Check, and its cancel button quits the
 * application.
 */
using FensaBex.Common;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using TaldeTec;
namespace FensaBex.TaldeTec.View
{
    public class CheckNetwork : uFrameComponent
    { 
        public NetErrorGui NetErrorGui;

        [Inject]
        public CommonService CommonService { get; set; }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            CommonService = uFrameKernel.Container.Resolve<CommonService>();
            Check();
            // Registering Check as the retry action ties each retry to a fresh check and a fresh
            // event.
            NetErrorGui.SetAction(Check);
        }

        private async void Check()
        {
            bool isOk = await CommonService.CheckNet();
            if (!isOk)
            {
                NetErrorGui.ShowThis();
            }
            // Published for failures too, so listeners receive every result and must test IsOK.
            this.Publish<CheckNetworkEvent>(new CheckNetworkEvent { IsOK = isOk });
        }
    }

    public class NetErrorGui : MonoBehaviour
    {
        private System.Action _restryAction;

        private void Awake()
        {
            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
           EventTriggerListener.Get(gameObjectRef["Retry"]).OnClick += Retry_OnClick;
           EventTriggerListener.Get(gameObjectRef["Cancle"]).OnClick += Cancle_OnClick;
        }

        public void SetAction(System.Action action)
        {
            _restryAction = action;
        }

        private void Retry_OnClick(GameObject obj)
        {
            gameObject.SetActive(false);
            _restryAction?.Invoke();
        }

        private void Cancle_OnClick(GameObject obj)
        {
            Application.Quit();
        }

        public void ShowThis()
        {
            // Activation is delayed 0.5 s through Invoke, which calls SetTrue by name.
            Invoke("SetTrue", 0.5f);
        }

        private void SetTrue()
        {
            gameObject.SetActive(true);
        }
    }

}
