using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// One shop item of a SellGroupItem row: its name and cost, locked while the points are too few.
    /// </summary>
    public class SellItemView : MonoBehaviour
    {
        [SerializeField]
        private Text _name;

        [SerializeField]
        private Text _grade;

        [SerializeField]
        private GameObject _lockGo;

        /// <summary>
        /// Set by ShopGui for the item the row shows now.
        /// </summary>
        public Action<GameObject> OnClick;

        void Awake()
        {
            EventTriggerListener.Get(gameObject).OnClick += o =>
            {
                if (OnClick != null) OnClick(o);
            };
        }

        public void SetModelView(SellItemViewModel vm)
        {
            _name.text = vm.Name;
            _grade.text = vm.Grade.ToString();
            _lockGo.SetActive(!vm.IsCanExchange);
        }
    }
}
