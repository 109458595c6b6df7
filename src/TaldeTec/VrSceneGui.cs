/*
 * Screen that only wires its "BackBtn" object, found through the attached GameObjectRef, so a
 * click closes this screen via the shared GuiManager.
 */
namespace TaldeTec
{
    using FensaBex.TaldeTec.View;
    using FensaBex.Common;
    using UnityEngine;


    public class VrSceneGui:BaseGui
    {
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["BackBtn"]).OnClick += Back_OnClick;
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
    }
}
