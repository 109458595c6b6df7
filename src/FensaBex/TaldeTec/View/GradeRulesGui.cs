/*
 * Static rules page whose only behaviour is a Back button that asks GuiManager to close it, with
 * no slide animation.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;

namespace FensaBex.TaldeTec.View
{
    public class GradeRulesGui : BaseGui
    {
        public override void Init()
        {
            base.Init();

            GameObjectRef reference = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(reference["Back"]).OnClick += Back_OnClick;
        }

        void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
        
    }
}
