using System;
using System.Linq;
using uFrame.MVVM;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace TaldeTec.Tests
{
    [Collection("Kernel")]
    public class RewardsTests
    {
        const string Phone = "13800000001";

        static Server.UserRecord SignIn(App app, int grade = 0)
        {
            app.SignIn(Phone);
            var user = app.Server.State.FindUser(Phone);
            user.Grade = grade;
            return user;
        }

        /// <summary>A coupon as LuckyBoxGui and ShopController ask ShopService for one.</summary>
        static ShopDataDto MakeCoupon(App app, float minMoney, float amount, int days = 3)
        {
            var answer = app.Await(app.Resolve<ShopService>().PostShop<ShopDataDto>(new ShopDataDto
            {
                type = 1, min_money = minMoney, amount = amount, start = DateTime.Now.Date, end = DateTime.Now.AddDays(days)
            }));
            Assert.Equal(0, answer.Code);
            return answer.Result;
        }

        static void Record(App app, ShopDataDto coupon, AwardType type, int itemId, DateTime start, DateTime end)
        {
            Assert.True(app.Await(app.Resolve<CollectExchangeService>().RecordExchangeItemToAward(new UserExchangeItemDto
            {
                ItemId = itemId, Type = 1, AwardType = type, Name = coupon.name, Amount = coupon.amount, StartTime = start, EndTime = end,
                Code = coupon.code
            })));
        }

        [Fact]
        public void LuckyBoxDrawMakesACouponRecordsTheAwardAndOpensTheBox()
        {
            using (var app = new App())
            {
                SignIn(app);
                var awards = app.Resolve<AwardService>();
                var collects = app.Resolve<CollectExchangeService>();
                var lucky = app.Resolve<LuckyBoxService>();
                Assert.True(app.Await(awards.AddreasureBox(1)));
                Assert.Empty(app.Await(collects.GetUserTreasureBoxRecords()));
                var prizes = app.Await(lucky.GetLuckyBoxs());
                Assert.Equal(20f, app.Await(lucky.GetLuckyBoxMaxmoneys()));

                var prize = prizes.First(p => p.Money == 5);
                var coupon = MakeCoupon(app, 0, prize.Money);
                Assert.Equal("5元现金券", coupon.name);
                Record(app, coupon, AwardType.TreasureBox, prize.ItemId, DateTime.Now.Date, DateTime.Now.AddDays(3));
                Assert.True(app.Await(awards.UseTreasureBox(1)));

                Assert.Equal(5f, app.Await(collects.GetUserTreasureBoxRecords()).Where(r => r.Type == 1).Sum(r => r.Amount));
                Assert.Empty(app.Await(awards.GetUserBoxs()));
                Assert.False(app.Server.State.Coupons[coupon.code].Used);
            }
        }

        [Fact]
        public void ShopExchangeMakesACouponRecordsTheAwardTakesThePointsAndRefreshes()
        {
            using (var app = new App())
            {
                var user = SignIn(app, 170);
                var sells = app.Events<RefreshSellsEvent>();
                MVVMKernelExtensions.CreateViewModel<ShopViewModel>();
                app.RunUntil(() => sells.Count == 1);
                Assert.Equal(new[] { "满100减10元券", "满100减20元券", "满100减50元券" }, sells[0].SellItems.Select(s => s.Name));
                Assert.Equal(new[] { true, true, false }, sells[0].SellItems.Select(s => s.IsCanExchange));

                bool? result = null;
                app.Publish(new ExchangeShopItemEvent { ItemId = 2, Callback = r => result = r });
                app.RunUntil(() => sells.Count == 2);
                Assert.True(result);
                Assert.Equal(70, user.Grade);
                var award = app.Server.State.Awards[user.Id].Single();
                var coupon = app.Server.State.Coupons[award.Code];
                Assert.Equal((100f, 20f), (coupon.MinMoney, coupon.Amount));
                Assert.Equal((1, 100, 7), (award.AwardType, award.Grade, (award.EndTime - award.StartTime).Days));
                Assert.Equal(new[] { true, false, false }, sells[1].SellItems.Select(s => s.IsCanExchange));
            }
        }

        [Fact]
        public void MyAwardsShowBoxesFirstThenAwardsAndTheExpiredOnesOnRequest()
        {
            using (var app = new App())
            {
                SignIn(app);
                app.Await(app.Resolve<AwardService>().AddreasureBox(1));
                Record(app, MakeCoupon(app, 0, 2), AwardType.TreasureBox, 43, DateTime.Now.Date, DateTime.Now.AddDays(3));
                Record(app, MakeCoupon(app, 100, 10), AwardType.ExchangeItem, 1, DateTime.Now.Date.AddDays(-9), DateTime.Now.Date.AddDays(-2));

                var mine = app.Events<RefreshMineAwardsViewEvent>();
                app.Publish(new RefreshMineAwardsEvent { ForMine = true });
                app.RunUntil(() => mine.Count == 1);
                Assert.Equal(new[] { (int)AwardType.Box, (int)AwardType.Collect }, mine[0].Awards.Select(a => a.AwardType));
                Assert.Equal("2元现金券", mine[0].Awards[1].Name);
                Assert.Equal("兑换点：示例商店", mine[0].Awards[1].Address);

                var all = app.Events<RefreshMyAwardsViewEvent>();
                app.Publish(new RefreshMineAwardsEvent());
                app.RunUntil(() => all.Count == 1);
                Assert.Equal(3, all[0].Awards.Count);
                Assert.True(all[0].Awards[2].IsButton);
                app.Publish(new AddOverDueAwardsEvent { IsAdd = true });
                app.RunUntil(() => all.Count == 2);
                var expired = all[1].Awards[2];
                Assert.True(expired.IsPastDue);
                Assert.Equal("满100减10元券", expired.Name);
                Assert.True(all[1].Awards[3].IsButton);
            }
        }

        [Fact]
        public void AnAwardShowsItsCodeAsAQrCodeAndIsMarkedUsedOnceTheShopTookTheCoupon()
        {
            using (var app = new App())
            {
                var user = SignIn(app);
                var coupon = MakeCoupon(app, 0, 2);
                Record(app, coupon, AwardType.TreasureBox, 43, DateTime.Now.Date, DateTime.Now.AddDays(3));
                var text = "{\"type\":1,\"code\":\"" + coupon.code + "\"}";

                var image = new GameObject("QRCode").AddComponent<Image>();
                var shown = false;
                CreatQR.CreateClQRCode(image, text, 500, 500).Subscribe(_ => shown = true);
                app.RunUntil(() => shown);
                Assert.Equal(text, Decode(image.sprite.texture));

                var shop = app.Resolve<ShopService>();
                Assert.False(app.Await(shop.GetShopState<ShopDataDto>(coupon.code)).Result.is_usered);
                app.Server.State.Coupons[coupon.code].Used = true;
                Assert.True(app.Await(shop.GetShopState<ShopDataDto>(coupon.code)).Result.is_usered);
                var collects = app.Resolve<CollectExchangeService>();
                Assert.True(app.Await(collects.SetExchangeAwardUse(coupon.code)));
                Assert.True(app.Server.State.Awards[user.Id].Single().IsUse);
                Assert.Empty(app.Await(collects.GetUserAwards()));
            }
        }

        [Fact]
        public void TradeRecordsListEveryAwardNewestFirst()
        {
            using (var app = new App())
            {
                SignIn(app);
                Record(app, MakeCoupon(app, 0, 2), AwardType.TreasureBox, 43, DateTime.Now.Date, DateTime.Now.AddDays(3));
                Record(app, MakeCoupon(app, 100, 10), AwardType.ExchangeItem, 1, DateTime.Now.Date, DateTime.Now.AddDays(7));
                var records = app.Events<RefreshTradeRecordEvent>();
                app.Publish(new RefreshTradeControllerEvent());
                app.RunUntil(() => records.Count == 1);
                Assert.Equal(new[] { "满100减10元券", "2元现金券" }, records[0].Records.Select(r => r.Name));
                Assert.Equal(new[] { false, true }, records[0].Records.Select(r => r.IsLastOne));
            }
        }

        [Fact]
        public void CollectionsShowTheirStatesAndOneWithEveryFigureIsExchanged()
        {
            using (var app = new App())
            {
                var user = SignIn(app);
                app.Server.State.ObtainedFigures[user.Id] = new System.Collections.Generic.HashSet<int> { 1, 4, 2 };
                var lists = app.Events<RefreshAllCollectItemsEvent>();
                app.Publish(new AllCollcetListRefreshEvent());
                app.RunUntil(() => lists.Count == 1);
                Assert.Equal(new[] { (int)CollectExchangeState.CanGet, (int)CollectExchangeState.Unable, (int)CollectExchangeState.Unable },
                    lists[0].Collcets.Select(c => c.CollectState));
                Assert.Equal(new[] { true, false }, lists[0].Collcets[1].IsMaterialsGot);

                var hot = MVVMKernelExtensions.CreateViewModel<CollectExchangeViewModel>();
                hot.RouteId = 1;
                app.RunUntil(() => hot.CollectItems.Count == 2);

                bool? result = null;
                app.Publish(new ExchangeCollectEvent { CollectExchangeId = 1, Callback = r => result = r });
                app.RunUntil(() => lists.Count == 2);
                app.RunUntil(() => hot.CollectItems.Count == 2 && hot.CollectItems[0].CollectState == 0);
                Assert.True(result);
                Assert.Equal((int)CollectExchangeState.IsGot, lists[1].Collcets[0].CollectState);
                Assert.Equal("郑成功纪念书签", app.Server.State.Awards[user.Id].Single().Name);

                var detail = app.Resolve<CollectItemDetailController>().Detail;
                app.Publish(new ShowItemDetailEvent { ItemType = ItemType.FullReduction, ItemId = 10 });
                app.RunUntil(() => detail.ItemName == "郑成功纪念书签");
                app.Publish(new ShowMaterialDetailEvent { MaterialType = ExchangeMaterialType.Figure, MaterialId = 4 });
                app.RunUntil(() => detail.MaterialName == "殷承宗");
                Assert.Equal("钢琴之岛", detail.ExploreName);
            }
        }

        [Fact]
        public void RulesRefuseTooFewPointsAnExpiredOrUsedAwardAnOpenedBoxAndAWrongSignature()
        {
            using (var app = new App())
            {
                SignIn(app, 30);
                var grades = app.Resolve<GradeService>();
                Assert.False(app.Await(grades.AddUserGrade(-31)));
                Assert.True(app.Await(grades.AddUserGrade(-30)));
                Assert.Equal(0, app.Await(grades.GetUserGrade()));

                var collects = app.Resolve<CollectExchangeService>();
                var expired = MakeCoupon(app, 0, 2);
                Record(app, expired, AwardType.TreasureBox, 43, DateTime.Now.Date.AddDays(-5), DateTime.Now.Date.AddDays(-1));
                Assert.False(app.Await(collects.SetExchangeAwardUse(expired.code)));
                Assert.Equal(expired.code, app.Await(collects.GetOverDueAwards()).Single().Code);
                Assert.Empty(app.Await(collects.GetUserAwards()));
                var used = MakeCoupon(app, 0, 5);
                Record(app, used, AwardType.TreasureBox, 44, DateTime.Now.Date, DateTime.Now.AddDays(3));
                Assert.True(app.Await(collects.SetExchangeAwardUse(used.code)));
                Assert.False(app.Await(collects.SetExchangeAwardUse(used.code)));

                var awards = app.Resolve<AwardService>();
                app.Await(awards.AddreasureBox(1));
                Assert.True(app.Await(awards.UseTreasureBox(1)));
                Assert.False(app.Await(awards.UseTreasureBox(1)));

                var request = UnityEngine.Networking.UnityWebRequest.Get("http://coupons.example/api/clearing/Third/queryCoupon?timestamp=1"
                    + "&open_id=YOUR_OPEN_ID&data=" + EncryptHelper.AesEncrypt("{\"code\":\"" + used.code + "\"}", "REPLACE_WITH_32_BYTE_AES_KEY_000")
                    + "&sign=" + new string('0', 32));
                request.SendWebRequest();
                app.RunUntil(() => request.isDone);
                Assert.Contains("\"code\":1", request.downloadHandler.text);
                Assert.Equal(2, app.Await(app.Resolve<ShopService>().GetShopState<ShopDataDto>("unknown")).Code);
            }
        }

        static string Decode(Texture2D texture)
        {
            var source = new RGBLuminanceSource(texture.GetRawTextureData(), texture.width, texture.height, RGBLuminanceSource.BitmapFormat.RGBA32);
            return new QRCodeReader().decode(new BinaryBitmap(new HybridBinarizer(source))).Text;
        }
    }
}
