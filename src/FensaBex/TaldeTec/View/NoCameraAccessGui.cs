/*
 * Panel whose OkBtn, found through GameObjectRef, closes it through GuiManager; Init must run
 * first to wire that button.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class NoCameraAccessGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            EventTriggerListener.Get(GetComponent<GameObjectRef>()["OkBtn"]).OnClick +=OkBtn_OnClick;
        }

        private void OkBtn_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

    }
}
