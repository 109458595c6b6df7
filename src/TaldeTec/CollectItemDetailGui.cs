/*
 * Detail popup for either an item or an exchange material, chosen by args[0]. SetArgs copies the
 * remaining args into fields, shows the matching panel and publishes a detail event carrying the
 * type and id. GetSucceed later switches to the item panel and reveals the light. Both go-to
 * buttons and the close button close the popup.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    public class CollectItemDetailGui : BaseGui
    {
        private GameObject _materialDetailGo;
        private GameObject _itemDetailGo;
        private GameObject _ligthGo;

        private int _itemId;
        private int _materialId;
        private int _materialExploreId;
        private ExchangeMaterialType _materialType;
        private ItemType _itemType;

        public override void Init()
        {
            base.Init();

            GameObjectRef refs = GetComponent<GameObjectRef>();

            _materialDetailGo = refs["MaterialDetail"];
            _itemDetailGo = refs["ItemDetail"];
            _ligthGo = refs["Light"];

            EventTriggerListener.Get(refs["GotoMaterialBtn"]).OnClick += Material_OnClick;
            EventTriggerListener.Get(refs["GotoItemBtn"]).OnClick += Item_OnClick;
            EventTriggerListener.Get(refs["CloseBtn"]).OnClick += o => { GuiManager.Instance.Close(this); };
        }

        public override void SetArgs()
        {
            base.SetArgs();

            // args layout: [0] true means item, then [1] ItemType and [2] item id; false means
            // material, then [1] ExchangeMaterialType, [2] material id and [3] explore id.
            if ((bool) args[0])
            {
                InitItem();
                // The light stays hidden on a plain item open; only GetSucceed scales it back up.
                _ligthGo.transform.localScale = Vector3.zero;
                this.Publish(new ShowItemDetailEvent {ItemType = _itemType, ItemId = _itemId});
            }
            else
            {
                InitMaterail();
                this.Publish(new ShowMaterialDetailEvent {MaterialType = _materialType, MaterialId = _materialId});
            }
        }

        private void InitItem()
        {
            _itemType = (ItemType) args[1];
            _itemId = (int) args[2];

            _itemDetailGo.transform.localScale = Vector3.one;
            _materialDetailGo.transform.localScale = Vector3.zero;
        }

        private void InitMaterail()
        {
            _materialType = (ExchangeMaterialType) args[1];
            _materialId = (int) args[2];
            _materialExploreId = (int) args[3];

            _materialDetailGo.transform.localScale = Vector3.one;
            _itemDetailGo.transform.localScale = Vector3.zero;
        }

        public void GetSucceed()
        {
            // Rereads args[1] and args[2] as item type and id, so those slots must hold item
            // values when this runs.
            InitItem();
            _ligthGo.transform.localScale = Vector3.one;
        }

        private void Material_OnClick(GameObject obj)
        {
            // Only ItemPart materials open the figure view, using the explore id from args[3];
            // other types just close.
            switch (_materialType)
            {
                case ExchangeMaterialType.ItemPart:
                    this.Publish(new OpenFigureEvent {ExploreId = _materialExploreId});
                    break;
            }

            GuiManager.Instance.Close(this);
        }

        private void Item_OnClick(GameObject obj)
        {
            print("ItemId = " + _itemId);
            GuiManager.Instance.Close(this);
        }
    }
}
