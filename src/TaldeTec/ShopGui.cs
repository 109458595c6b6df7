/*
 * Shows shop items two per row in a TableView and asks for more when the user drags past the
 * bottom. Each RefreshSellsEvent replaces the item list: the first one sets up the table with a
 * row callback and a scroll listener, and later ones reload it. RefreshSellItem maps a row index
 * to the items at index*2 and index*2+1, and hides the second slot on a short last row. Open
 * publishes ExchangeShopItemEvent on every open after the first. _isAddNewShopItems blocks
 * repeated load requests until the AddNewSellsEvent callback or the next refresh clears it.
 */
using System;
using FensaBex.Common;
using UniRx;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using uFrame.Kernel;
using FensaBex.TaldeTec.View;
using Object = UnityEngine.Object;

namespace TaldeTec
{
    public class ShopGui : FooterPanel
    {
        private TableView _sellView;
        private GameObject _sellViewGo;
        private GameObject _loadingGo;
        private GameObject _loadTitle;
        /// <summary>
        /// Design height from which the table height is computed before scaling.
        /// </summary>
        private float FullScreenStateHightOther = 1120;
        private List<SellItemViewModel> _selltems;
        private bool _isGetInView = true;
        private bool _isAddNewShopItems;
        private const float UpdateDataPosLimit = -0.05f;
        private bool _isInit;

        protected override void Init(GameObjectRef refs)
        {
            base.Init(refs);
            _sellViewGo = refs["TableView"];
            _loadingGo = refs["Loading"];
            _loadTitle = refs["LoadTitle"];


            //提前计算TableView高度
            RectTransform table = _sellViewGo.GetComponent<RectTransform>();
            Vector2 tableSizeXY = table.sizeDelta;
            // Example: with a scale of 1 the table becomes 1120 - 132 - 30 = 958 units high.
            tableSizeXY.y = FullScreenStateHightOther*ScreenUtils.OneSideLocalScale() - 132f - 30f;
            table.sizeDelta = tableSizeXY;

            this.OnEvent<RefreshSellsEvent>().Subscribe(RefreshSellsHandle).DisposeWith(this);
        }

        public override void Open()
        {
            base.Open();
            _isGetInView = true;
            
            // The first Open is skipped, so the exchange event is published only when the panel is
            // reopened.
            if(_isInit)
                this.Publish(new ExchangeShopItemEvent());
            _isInit = true;
        }
        private void RefreshSellsHandle(RefreshSellsEvent evt)
        {
            _selltems = evt.SellItems;
            // Rows are the item count halved and rounded up, so 5 items give 3 rows.
            var goodSize = Mathf.CeilToInt(_selltems.Count / 2f);
            if (_sellView == null)
            {
                _sellView = _sellViewGo.GetComponent<TableView>();
                _sellView.SetItemCallBack = RefreshSellItem;
                _sellView.InitList(goodSize);
                _sellView.scrollRect.onValueChanged.AddListener(UpdateTableView);
            }
            else
            {
                // _isGetInView is true only for the first refresh after Open, and it goes to
                // ReLoad as its second argument.
                _sellView.ReLoad(goodSize, _isGetInView, true);
            }
            _isGetInView = false;
            _isAddNewShopItems = false;
        }

        void RefreshSellItem(GameObject obj, int index)
        {
            var view = obj.GetComponent<SellGroupItem>();

            var curDataIndex = index * 2;

            view.SellItems[0].transform.localScale = Vector3.one;
            view.SellItems[0].OnClick = o =>
            {
                  GuiManager.Instance.Open<ExchangeItemGui>(_selltems[curDataIndex]);
            };
            view.SellItems[0].SetModelView(_selltems[curDataIndex]);

            // With 5 items Count/2 is 2. Rows 0 and 1 fill both slots, but row 2 has curDataIndex
            // 4 and 4 + 2 is not 5, so slot 1 is hidden. With 4 items there are only rows 0 and 1,
            // and both slots are always filled.
            if ((index == _selltems.Count/2 && curDataIndex + 2 == _selltems.Count) || index != _selltems.Count/2)
            {
                view.SellItems[1].transform.localScale = Vector3.one;
                view.SellItems[1].OnClick = o =>
                {
                      GuiManager.Instance.Open<ExchangeItemGui>(_selltems[curDataIndex + 1]);
                };
                view.SellItems[1].SetModelView(_selltems[curDataIndex + 1]);
            }
            else
            {
                // Both slots are set back to unit scale on every fill, so a slot hidden here
                // reappears when this row object later shows a full row.
                view.SellItems[1].transform.localScale = Vector3.zero;
            }

        }

        private void UpdateTableView(Vector2 pos)
        {
            // With fewer than 18 items paging is off, and the loading indicators are left as they
            // are.
            if (_selltems.Count < 18)
            {
                return;
            }

            // A load is requested only while the pointer is held and the scroll position is below
            // -0.05, past the bottom edge. The flag keeps a single request in flight.
            if (Input.GetMouseButton(0) && pos.y < UpdateDataPosLimit && !_isAddNewShopItems)
            {
                _isAddNewShopItems = true;
                StartCoroutine(SendAddShopItemEvent());
            }
            // Between -0.05 and 0 the load title shows; below -0.05 the loading indicator shows.
            _loadTitle.SetActive(pos.y > UpdateDataPosLimit && pos.y < 0);
            _loadingGo.SetActive(pos.y < UpdateDataPosLimit);
        }

        IEnumerator SendAddShopItemEvent()
        {
            // After a one-second wait, AddNewSellsEvent is published with a callback that clears
            // the flag and allows the next request.
            yield return new WaitForSeconds(1f);
            this.Publish(new AddNewSellsEvent{Callback = ()=> _isAddNewShopItems = false});
        }
       
    }
}
