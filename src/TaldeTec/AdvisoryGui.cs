/*
 * Wires the advisory screen's three buttons: Back closes this screen through GuiManager, while
 * Consult and Complain each log a label and pass a tel: URL to the platform so the device offers
 * to dial a fixed number.
 */
using UniRx;
using UnityEngine;
using FensaBex.Common;
namespace TaldeTec
{
    public class AdvisoryGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            var refs = this.GetComponent<FensaBex.TaldeTec.View.GameObjectRef>();
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(refs["Consult"]).OnClick += Consult_OnClick;
            EventTriggerListener.Get(refs["Complain"]).OnClick += Complain_OnClick;
        }
        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
        private void Complain_OnClick(GameObject obj)
        {
            print("投诉");
            Application.OpenURL("tel:059212345");
        }
        private void Consult_OnClick(GameObject obj)
        {
            print("咨询");
            Application.OpenURL("tel:0592000000");
        }
    }
}
