/*
 * Wires the rescue screen's buttons: Back closes it, Safety opens the safety information screen,
 * FirstAid only logs, and the two numbered buttons each pass a tel: URL to the platform so the
 * device offers to dial.
 */
using UniRx;
using UnityEngine;
using FensaBex.Common;
using System.Security.Cryptography;

namespace TaldeTec
{
    public class RescueGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            var refs = this.GetComponent<FensaBex.TaldeTec.View.GameObjectRef>();
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(refs["Safety"]).OnClick += Safety_OnClick;
            EventTriggerListener.Get(refs["FirstAid"]).OnClick += FirstAid_OnClick;
            EventTriggerListener.Get(refs["110"]).OnClick += Btn110_OnClick;
            EventTriggerListener.Get(refs["120"]).OnClick += Btn120_OnClick;
        }
        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
        private void Safety_OnClick(GameObject obj)
        {
            print("安全锦囊");
            GuiManager.Instance.Open<SafetyInfoGui>();
        }
        private void FirstAid_OnClick(GameObject obj)
        {
            print("急救");
        }
        private void Btn110_OnClick(GameObject obj)
        {
            print("110");
            // The integer is concatenated into the string, giving tel:110; the 120 button builds
            // its URL the same way.
            Application.OpenURL("tel:" + 110);
        }
        private void Btn120_OnClick(GameObject obj)
        {
            print("120");
            Application.OpenURL("tel:" + 120);
        }
    }
}
