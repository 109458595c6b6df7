/*
 * Screen that only wires the object named "Back" in its GameObjectRef, so a click closes this
 * screen via the shared GuiManager.
 */
namespace TaldeTec
{
    using FensaBex.TaldeTec.View;
    using FensaBex.Common;
    using UnityEngine;

    public class ServeDetailGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
    }
}
