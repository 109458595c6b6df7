/*
 * Unity row component that shows a collection's item name and activates the exchange button only
 * when the collection's state is CanGet. Awake wires the button once. Each click publishes an
 * ExchangeCollectEvent for the model last given to SetViewModel, and a true result opens the
 * detail GUI for that item and calls GetSucceed.
 */
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// One collection row: the item it gives, and an exchange button while every figure is obtained.
    /// </summary>
    public class CollectItemView : MonoBehaviour
    {
        [SerializeField]
        private Text _name;

        [SerializeField]
        private GameObject _exchangeBtn;

        private CollectItemViewModel _vm;

        void Awake()
        {
            EventTriggerListener.Get(_exchangeBtn).OnClick += o =>
            {
                // Copying _vm at click time keeps the clicked collection in the callback even if
                // SetViewModel swaps the model before the exchange answers.
                var vm = _vm;
                uFrameKernel.EventAggregator.Publish(new ExchangeCollectEvent
                {
                    CollectExchangeId = vm.CollectExchangeId,
                    Callback = ok =>
                    {
                        if (!ok) return;
                        var detail = GuiManager.Instance.Open<CollectItemDetailGui>(true, (ItemType)vm.ItemType, vm.ItemId);
                        // Open can return null, and in that case GetSucceed is skipped.
                        if (detail != null) detail.GetSucceed();
                    }
                });
            };
        }

        public void SetViewModel(CollectItemViewModel vm)
        {
            _vm = vm;
            _name.text = vm.ItemName;
            _exchangeBtn.SetActive(vm.CollectState == (int)CollectExchangeState.CanGet);
        }
    }
}
