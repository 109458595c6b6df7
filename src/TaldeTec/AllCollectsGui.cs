/*
 * Screen that lists every collect item in a TableView. Opening it publishes
 * AllCollcetListRefreshEvent, and the list comes back through RefreshAllCollectItemsEvent. That
 * event's handler keeps the list in a field, builds the table on the first delivery and reloads it
 * on later ones. The back button closes the screen and publishes HotCollectListRefreshEvent.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class AllCollectsGui : BaseGui
    {
        private TableView _tableView;
        private GameObject _tableViewGo;
        private List<CollectItemViewModel> _allCollectItems;

        public override void Init()
        {
            base.Init();
            var br = GetComponent<GameObjectRef>();
            _tableViewGo = br["TableView"];
            EventTriggerListener.Get(br["BackBtn"]).OnClick += o =>
            {
                GuiManager.Instance.Close(this);
                this.Publish(new HotCollectListRefreshEvent());
            };

            this.OnEvent<RefreshAllCollectItemsEvent>()
                .Subscribe(RefreshAllCollectItemHandle)
                .DisposeWith(this);
        }

        public override void Open()
        {
            base.Open();
            this.Publish(new AllCollcetListRefreshEvent());
        }

        private void RefreshAllCollectItemHandle(RefreshAllCollectItemsEvent evt)
        {
            _allCollectItems = evt.Collcets;
            if (_tableView == null)
            {
                _tableView = _tableViewGo.GetComponent<TableView>();
                // The cell callback indexes the field, not the event's list, so it is registered
                // once and later reloads bind cells to the newest list.
                _tableView.SetItemCallBack += (o, i) => { o.GetComponent<CollectItemView>().SetViewModel(_allCollectItems[i]); };
                _tableView.InitList(_allCollectItems.Count);
            }
            else
            {
                _tableView.ReLoad(_allCollectItems.Count, false, true);
            }
        }
    }
}
