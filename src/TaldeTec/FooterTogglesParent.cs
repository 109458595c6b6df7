/*
 * Hooks four footer buttons, found by key in the GameObjectRef on this object, to click handlers
 * when Init runs; clicking the exchange button publishes a HotCollectListRefreshEvent for
 * subscribers that refresh that list.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class FooterTogglesParent : BaseGui
    {
        public override void Init()
        {
            base.Init();
            // Every key used below must exist in the GameObjectRef. Handlers are added with +=, so
            // each further Init call adds another subscription.
            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["AwardBtn"]).OnClick += Award_OnClick;
            EventTriggerListener.Get(refs["AccomplishmentBtn"]).OnClick += Accomplishment_OnClick;
            EventTriggerListener.Get(refs["ExchangeBtn"]).OnClick += Exchange_OnClick;
            EventTriggerListener.Get(refs["KnapsackBtn"]).OnClick += Knapsack_OnClick;
        }

        private void Award_OnClick(GameObject obj)
        {
            
        }
        private void Accomplishment_OnClick(GameObject obj)
        {

        }
        private void Exchange_OnClick(GameObject obj)
        {
            Publish(new HotCollectListRefreshEvent());
        }
        private void Knapsack_OnClick(GameObject obj)
        {

        }
    }
}
