using System;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class TradeRecordItem : MonoBehaviour
    {
        [SerializeField]
        private Text _name;

        [SerializeField]
        private Text _amount;

        [SerializeField]
        private Text _time;

        [SerializeField]
        private GameObject _lineGo;

        public void SetViewModel(TradeRecordItemViewModel vm)
        {
            _name.text = vm.Name;
            // The last row hides its separator line.
            _lineGo.transform.localScale = vm.IsLastOne ?  Vector3.zero: Vector3.one;
            ItemType type = (ItemType) vm.Type;
            // The amount is written only for FullReduction; other types clear the text left
            // by whatever row used this item before.
            if (type == ItemType.FullReduction)
            {
                _amount.text = string.Format("积分*{0}",vm.Count);
            }
            else
            {
                _amount.text = string.Empty;
            }
            _time.text = vm.DateLine;
        }
    }
}
