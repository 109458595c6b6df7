/*
 * Builds award, treasure-box and trade-record item view models from service data when events
 * arrive, and publishes them in refresh events for the views to show. MyAwardController first
 * checks the overdue status. It then builds either a short preview, boxes first and then awards,
 * or a full list kept in a field. A later event splices overdue awards into that stored list.
 * TradeRecordController turns each trade record into an item view model and flags the final one.
 * The other controllers only pass through to their base classes.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
namespace TaldeTec
{
    public class AwardKnapsackGuiController : AwardKnapsackGuiControllerBase
	{
		public override void Setup()
		{
			base.Setup();
		}

        public override void InitializeAwardKnapsackGui(AwardKnapsackGuiViewModel viewModel)
        {
            base.InitializeAwardKnapsackGui(viewModel);
        }
    }

    public class BoxItemObjController : BoxItemObjControllerBase
    {
        public override void InitializeBoxItemObj(BoxItemObjViewModel viewModel)
        {
            base.InitializeBoxItemObj(viewModel);
        }
    }

    public class MyAwardController : MyAwardControllerBase
    {
        [Inject]
        public CollectExchangeService CollectExchangeService { get; set; }
        [Inject]
        public AwardService AwardService { get; set; }

        /// <summary>
        /// Rebuilt by RefreshMyAwards and read later by AddOverDueAwardsHandle. This same instance
        /// is handed to subscribers in the published event, so a later Clear also changes the list
        /// they hold.
        /// </summary>
        private readonly List<MyAwardItemViewModel> _awradsList = new List<MyAwardItemViewModel>();
        public override void Setup()
        {
            base.Setup();
            this.OnEvent<RefreshMineAwardsEvent>().Subscribe(Refresh);
            this.OnEvent<AddOverDueAwardsEvent>().Subscribe(AddOverDueAwardsHandle);
        }

        private async void Refresh(RefreshMineAwardsEvent evt)
        {
            var result = await CollectExchangeService.CheckAwardIsOverDue();
            // Nothing is published when the overdue check returns false, so neither list is
            // rebuilt.
            if (!result) return;

            // ForMine selects the short preview; otherwise the full list stored in _awradsList is
            // rebuilt.
            if (evt.ForMine)
                RefreshAwardsHandle();
            else
                RefreshMyAwards();
        }
        /// <summary>
        /// 刷新我的界面的奖品
        /// </summary>
        private async void RefreshAwardsHandle()
        {
            // A local list, so building the preview leaves the stored list used by
            // AddOverDueAwardsHandle untouched.
            List<MyAwardItemViewModel> awradsList = new List<MyAwardItemViewModel>();
            var boxes = await AwardService.GetUserTreatureBoxByCount(2);
            if (boxes != null)
            {
                for (int i = 0; i < boxes.Count; i++)
                {
                    awradsList.Add(CreateBoxVm(boxes[i], false));
                }
            }
            // Boxes take the slots first and awards fill the rest. With 1 box, needCount is 1 and
            // one award is requested; with 2 or more boxes, needCount is zero or negative and no
            // awards are requested.
            var needCount = 2 - awradsList.Count;
            if (needCount>0)
            {
                var awards = await CollectExchangeService.GetUserAwardsByCount(needCount);
                if (awards != null)
                {
                    for (int i = 0; i < awards.Count; i++)
                    {
                        awradsList.Add(CreateAwardVm(awards[i], false));
                    }
                }
            }
            
            Publish(new RefreshMineAwardsViewEvent { Awards = awradsList });
        }
        /// <summary>
        /// 刷新奖品的内容
        /// </summary>
        private async void RefreshMyAwards()
        {
            // Cleared before the awaits, so the field stays empty until all three service calls
            // have returned.
            _awradsList.Clear();
            var awardLosts = await CollectExchangeService.GetOverDueAwards();
            var userBoxs = await AwardService.GetUserBoxs();
            if (userBoxs != null)
            {
                for (int i = 0; i < userBoxs.Count; i++)
                {
                    _awradsList.Add(CreateBoxVm(userBoxs[i], false));
                }
            }
            var awards = await CollectExchangeService.GetUserAwards();
            if (awards != null)
            {
                for (int i = 0; i < awards.Count; i++)
                {
                    _awradsList.Add(CreateAwardVm(awards[i], false));
                }
            }
            // The button entry has only IsButton set and goes last. It is added only when there is
            // at least one item and at least one overdue award, so with no items it is left out
            // even if overdue awards exist.
            if (_awradsList.Count > 0)
            {
                if (awardLosts != null && awardLosts.Count > 0)
                {
                    var lostVm = CreateViewModel<MyAwardItemViewModel>();
                    lostVm.IsButton = true;
                    _awradsList.Add(lostVm);
                }
            }
            Publish(new RefreshMyAwardsViewEvent { Awards = _awradsList });
        }
        /// <summary>
        /// 添加错过的内容
        /// </summary>
        private async void AddOverDueAwardsHandle(AddOverDueAwardsEvent evt)
        {
            if (evt.IsAdd)
            {
                // Copies every entry but the last, then adds the overdue awards marked past due,
                // then re-adds the last entry, so whatever RefreshMyAwards put at the end stays at
                // the end. Example: [A, B, button] with overdue X and Y becomes [A, B, X, Y,
                // button].
                var newAwards = new List<MyAwardItemViewModel>();
                for (int i = 0; i < _awradsList.Count - 1; i++)
                {
                    newAwards.Add(_awradsList[i]);
                }
                var awardLosts = await CollectExchangeService.GetOverDueAwards();
                if (awardLosts != null)
                {
                    for (int i = 0; i < awardLosts.Count; i++)
                    {
                        newAwards.Add(CreateAwardVm(awardLosts[i], true));
                    }
                }
                newAwards.Add(_awradsList[_awradsList.Count - 1]);
                Publish(new RefreshMyAwardsViewEvent { Awards = newAwards, IsAddOverDue = true });
            }
            else
            {
                // Publishes the stored list unchanged. The overdue entries from the other branch
                // never go into the field, so this drops them from the view.
                Publish(new RefreshMyAwardsViewEvent { Awards = _awradsList, IsAddOverDue = false });
            }
        }

        private MyAwardItemViewModel CreateBoxVm(TreasureBoxDto item, bool isOverDue)
        {
            var vm = CreateViewModel<MyAwardItemViewModel>();
            vm.IsPastDue = isOverDue;
            vm.ItemId = item.Id;
            vm.Name = item.Name;
            vm.Intro = item.Intro;
            vm.IconName = item.Picture;
            // Box entries are tagged with UserInfoType.礼盒 and award entries with UserInfoType.奖品,
            // which tells the two kinds apart in one list.
            vm.AwardType = (int)UserInfoType.礼盒;
            return vm;
        }
        private MyAwardItemViewModel CreateAwardVm(ExchangeAwardDto item, bool isOverDue)
        {
            var vm = CreateViewModel<MyAwardItemViewModel>();
            vm.IsPastDue = isOverDue;
            vm.IsUse = item.IsUse;
            vm.Name = item.Name;
            vm.ItemId = item.ItemId;
            vm.Intro = item.Intro;
            vm.Address = string.Format("兑换点：{0}",item.Address);
            // DateLine counts days from StartTime. The deadline prints as year-month-day without
            // zero padding, so a month of 3 shows as 3.
            var dateLine = item.StartTime.AddDays(item.DateLine);
            vm.DateLine = string.Format("限{0}-{1}-{2}前使用", dateLine.Year, dateLine.Month, dateLine.Day);
            vm.Code = item.Code;
            vm.IconName = item.IconName;
            vm.Type = (int)item.Type;
            vm.AwardType = (int)UserInfoType.奖品;
            return vm;
        }
    }

    public class MyAwardItemController : MyAwardItemControllerBase
    {
        public override void InitializeMyAwardItem(MyAwardItemViewModel viewModel)
        {
            base.InitializeMyAwardItem(viewModel);
        }
    }

    public class TradeRecordController : TradeRecordControllerBase
    {
        [Inject]
        public CollectExchangeService CollectExchangeService { get; set; }
        public override void Setup()
        {
            base.Setup();
            this.OnEvent<RefreshTradeControllerEvent>().Subscribe(RefreshTradeRecords);
        }
        private async void RefreshTradeRecords(RefreshTradeControllerEvent evt)
        {
            var allTrades = await CollectExchangeService.GetUserTradeRecords();
            if (allTrades != null)
            {
                var allVms = new List<TradeRecordItemViewModel>();
                for (int i = 0; i < allTrades.Count; i++)
                {
                    // Only the final record gets IsLastOne true. An empty result publishes an
                    // empty list, while null publishes nothing.
                    allVms.Add(CreateVm(allTrades[i], i == allTrades.Count - 1));
                }
                Publish(new RefreshTradeRecordEvent { Records = allVms });
            }  
        }

        private TradeRecordItemViewModel CreateVm(UserExchangeItemDto item, bool isLastOne)
        {
            var vm = CreateViewModel<TradeRecordItemViewModel>();
            vm.Name = item.Name;
            vm.Type = item.Type;
            vm.Count = item.Grade;
            vm.IsLastOne = isLastOne;
            // Shows only the StartTime date, without zero padding and without time of day.
            vm.DateLine = string.Format("{0}-{1}-{2}", item.StartTime.Year, item.StartTime.Month, item.StartTime.Day);
            return vm;
        }
    }

    public class TradeRecordItemController : TradeRecordItemControllerBase
    {
        public override void InitializeTradeRecordItem(TradeRecordItemViewModel viewModel)
        {
            base.InitializeTradeRecordItem(viewModel);
        }
    }
}
