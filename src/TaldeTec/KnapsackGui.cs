using System.Collections;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// The backpack tab of the main footer: the figure collection, all of it, the persons or the seeds. Each
    /// opening reloads the figures into the tab last chosen.
    /// </summary>
    public class KnapsackGui : FooterPanel
    {
        private KnapsackFigure _knapsacks;
        private KnapsackTop _top = KnapsackTop.All;

        protected override void Init(GameObjectRef refs)
        {
            base.Init(refs);
            _knapsacks = refs["Knapsacks"].GetComponent<KnapsackFigure>();
            EventTriggerListener.Get(refs["AllBtn"]).OnClick += o => ChangeTop(KnapsackTop.All);
            EventTriggerListener.Get(refs["PersonBtn"]).OnClick += o => ChangeTop(KnapsackTop.Person);
            EventTriggerListener.Get(refs["SeedBtn"]).OnClick += o => ChangeTop(KnapsackTop.Seed);
        }

        public override void Open()
        {
            base.Open();
            StartCoroutine(GetKnapsacks());
        }

        /// <summary>
        /// Asks once the figures' view is bound: the footer opens this tab as it makes it, before views bind (at Start).
        /// </summary>
        private IEnumerator GetKnapsacks()
        {
            yield return new WaitUntil(() => _knapsacks.View.IsBound);
            _knapsacks.ExecuteGetKnapsacks((int)_top);
        }

        private void ChangeTop(KnapsackTop top)
        {
            _top = top;
            _knapsacks.ExecuteChangeFigures((int)top);
        }
    }
}
