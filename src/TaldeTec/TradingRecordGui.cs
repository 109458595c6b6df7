/*
 * Lists the user's trade records. Init wires the header and subscribes to record events, and each
 * SetArgs publishes a controller refresh request. The first event builds the table and later ones
 * reload it with the new count. ResetItem fills each row through TradeRecordItem.SetViewModel.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using UniRx;
using UnityEngine;
using uFrame.Kernel;

namespace TaldeTec
{
    public class TradingRecordGui : BaseGui
    {
        TableView _tradeTableView;
        List<TradeRecordItemViewModel> _records;

        private bool _isAddNewShopItems;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
           
            OpenHeader(refs);
            // Disposed along with this panel.
            this.OnEvent<RefreshTradeRecordEvent>().Subscribe(RefreshTradeRecordsHandle).DisposeWith(this);

        }

        public override void SetArgs()
        {
            base.SetArgs();
            this.Publish(new RefreshTradeControllerEvent());
        }


        /// <summary>
        /// Async void: the header appears once CreateHeaderAsync finishes.
        /// </summary>
        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateHeaderAsync(refs["Header"].transform);
            header.Init(this, "我的交易", GuiHeader.HeaderType.Type01);
        }

        private void RefreshTradeRecordsHandle(RefreshTradeRecordEvent evt)
        {
            // Replaced on every event, so ResetItem reads from the newest list.
            _records = evt.Records;
            if (_tradeTableView == null)
            {
                _tradeTableView = GetComponent<GameObjectRef>()["TableView"].GetComponent<TableView>();
                _tradeTableView.SetItemCallBack = ResetItem;
                _tradeTableView.InitList(_records.Count);
                return;
            }
            _tradeTableView.ReLoad(_records.Count);
        }

        void ResetItem(GameObject go, int index)
        {
            // The index must be below _records.Count, which the table was given in InitList or
            // ReLoad.
            go.GetComponent<TradeRecordItem>().SetViewModel(_records[index]);
        }
    }
}
