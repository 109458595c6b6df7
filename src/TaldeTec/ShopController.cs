/*
 * Loads shop items from CollectExchangeService one page of 18 at a time, turns each into a
 * SellItemViewModel whose exchangeability depends on the user's grade, and publishes the whole
 * list collected so far in a RefreshSellsEvent. Setup subscribes two handlers: AddNewSellsEvent
 * appends the next page starting at _startIndex, and ExchangeShopItemEvent redeems one of the
 * items held. _items and _sellItems are filled in the same order and share _startIndex as their
 * paging offset. After each exchange attempt the callback gets the outcome and the list is
 * reloaded from the first page.
 */
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.Utils;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using System;

namespace TaldeTec
{
    public class ShopController : ShopControllerBase
    {
        public override void Setup ()
        {
            base.Setup ();
            this.OnEvent<ExchangeShopItemEvent> ().Subscribe (ExchangeItem);
            this.OnEvent<AddNewSellsEvent> ().Subscribe (AddNewShop);
        }

        [Inject]
        public CollectExchangeService CollectExchangeService{ get; set; }

        [Inject]
        public ShopService ShopService { get; set; }

        [Inject]
        public GradeService GradeService { get; set; }

        /// <summary>
        /// Offset for the next page; it equals the number of items fetched since the last
        /// successful reload.
        /// </summary>
        private int _startIndex;
        private const int Count = 18;
        /// <summary>
        /// Sent as min_money with every full-reduction exchange request.
        /// </summary>
        private const float MinOrder = 100f;

        /// <summary>
        /// Filled together with _items, so both lists hold the same items in the same order;
        /// ExchangeItem searches _items by id.
        /// </summary>
        private readonly List<SellItemViewModel> _sellItems = new List<SellItemViewModel>();
        private readonly List<ItemDto> _items = new List<ItemDto>();

        public override void InitializeShop (ShopViewModel viewModel)
        {
            base.InitializeShop (viewModel);
            RefreshData ();
        }

        /// <summary>
        /// 更新UI
        /// </summary>
        private async void RefreshData(){

            // Reload always starts again from the first page. If the fetch returns null, no
            // refresh event is published and the pages shown are kept.
            var items = await CollectExchangeService.GetShopItems (0,Count);
            if (items == null)
                return;
            _items.Clear ();
            _startIndex = 0;
            _sellItems.Clear ();
            // The grade is read once per page and applied to every item in it.
            var userGrade = await GradeService.GetUserGrade ();
            foreach (var item in items) {
                _sellItems.Add (CreateVm (item,userGrade));
                _items.Add (item);
            }
            // For example, a first page of 18 items makes the next AddNewShop request start at
            // offset 18.
            _startIndex += items.Count;
            Publish (new RefreshSellsEvent (){ SellItems = _sellItems });

        }

        private async void AddNewShop(AddNewSellsEvent evt){
            // On null the callback still runs, though nothing is appended or published.
            var items = await CollectExchangeService.GetShopItems (_startIndex,Count);
            if (items == null) {
                if (evt.Callback != null) {
                    evt.Callback ();
                }
                return;
            }
            var userGrade = await GradeService.GetUserGrade ();

            foreach (var item in items) {
                _sellItems.Add (CreateVm (item,userGrade));
                _items.Add (item);
            }
            _startIndex += items.Count;
            // The event carries the whole accumulated list, not just the new page.
            Publish (new RefreshSellsEvent (){ SellItems = _sellItems });

            if (evt.Callback != null) {
                evt.Callback ();
            }
        }

        private SellItemViewModel CreateVm(ItemDto item,int userGrade){

            var sellsItemViewModel = this.CreateViewModel<SellItemViewModel> (null);
            // An item of grade 5 with a user grade of 3 gives false; equal grades give true.
            sellsItemViewModel.IsCanExchange = userGrade >= item.Grade;
            sellsItemViewModel.ItemId = item.Id;
            sellsItemViewModel.Grade = item.Grade;
            sellsItemViewModel.IconName = item.IconName;
            sellsItemViewModel.Name = item.Name;
            sellsItemViewModel.Money = item.Money;
            sellsItemViewModel.DateLine = item.DateLine;
            sellsItemViewModel.ItemType = (int)item.Type;
            return sellsItemViewModel;
        }

        private async void ExchangeItem(ExchangeShopItemEvent evt){
            // Only items already fetched can be found; an unknown id leaves result false.
            var item = _items.Find (s => s.Id == evt.ItemId);
            bool result = false;
            if (item != null) {
                // Only FullReduction is handled, so any other type leaves result false.
                switch (item.Type) {
                    //满减
                    case ItemType.FullReduction:
                        {
                            var result1 = await ShopService.PostShop<ShopDataDto>(new ShopDataDto(){type = (int)item.Type,min_money = MinOrder,amount = item.Money });
                            // Code 0 sets result true even when Result is null, but in that case
                            // no record is written and no GUI is shown.
                            if (result1.Code == 0) {
                                result = true;
                                var shopData = result1.Result;
                                //记录已换取的东西
                                if(shopData != null){
                                    var now = DateTime.Now;
                                    // Today at midnight; with DateLine 7, EndTime falls seven days
                                    // after that.
                                    var current = new DateTime (now.Year, now.Month, now.Day);
                                    var record = new UserExchangeItemDto (){ ItemId = item.Id,Type = (int)item.Type, AwardType = AwardType.ExchangeItem,MinOder = shopData.min_money,Name = shopData.name,Amount =shopData.amount,Grade = item.Grade, StartTime = current, EndTime = current.AddDays (item.DateLine), Code = shopData.code };
                                    await CollectExchangeService.RecordExchangeItemToAward (record);
                                    // The item's grade is spent as its cost.
                                    await GradeService.AddUserGrade(-item.Grade); 
                                    // The dates are copied onto shopData so the success GUI
                                    // receives them together with the item.
                                    shopData.start = record.StartTime;
                                    shopData.end = record.EndTime;
                                    GuiManager.Instance.Close("ExchangeItemGui");
                                    GuiManager.Instance.Open<ExchangeItemSucceedGui>(new object[]{item,shopData});
                                }
                            }
                            break;
                        }
                }
            }
            if(evt.Callback != null)
                evt.Callback(result);
            // The reload starts again from page 0, so IsCanExchange reflects the reduced grade.
            RefreshData ();
        }
    }
}
