/*
 * Exercises the points and rewards flows against the in-process server: lucky boxes, the shop
 * tab's exchange, my awards, an award's QR code, trade records, collections, the award store,
 * sign-in and tasks, achievements, and the rules that refuse bad requests. Helpers sign in one
 * phone number with a chosen points balance, make a coupon through ShopService, record it as an
 * award through CollectExchangeService, and open and draw a lucky box. Tests then publish events
 * or push commands into view models made by the kernel, wait with app.RunUntil for the answering
 * event or property, and compare with what app.Server.State holds. Decode reads a QR code back
 * from a texture with ZXing to check what an award screen drew.
 */
using System;
using System.Linq;
using FensaBex.Common;
using uFrame.MVVM;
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

        /// <summary>
        /// Signs the user in, then sets its points balance directly on the server's record, 0 by
        /// default. It returns that record, so tests can read Grade as it changes.
        /// </summary>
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
            // Posts a type 1 coupon to ShopService, valid from the start of today until the given
            // number of days from now; Code 0 means it was made, and Result carries the server's
            // code and name.
            var answer = app.Await(app.Resolve<ShopService>().PostShop<ShopDataDto>(new ShopDataDto
            {
                type = 1, min_money = minMoney, amount = amount, start = DateTime.Now.Date, end = DateTime.Now.AddDays(days)
            }));
            Assert.Equal(0, answer.Code);
            return answer.Result;
        }

        static void Record(App app, ShopDataDto coupon, AwardType type, int itemId, DateTime start, DateTime end)
        {
            // Records the coupon as the user's award under the given item and award type, copying
            // its name, amount and code, and requires the call to answer true; start and end are
            // passed in so a test can make an expired award.
            Assert.True(app.Await(app.Resolve<CollectExchangeService>().RecordExchangeItemToAward(new UserExchangeItemDto
            {
                ItemId = itemId, Type = 1, AwardType = type, Name = coupon.name, Amount = coupon.amount, StartTime = start, EndTime = end,
                Code = coupon.code
            })));
        }

        /// <summary>The lucky box screen as its prefab holds it, under the Canvas where GuiManager finds it, opened as the
        /// map's box marker opens it; handed back once it has laid out its nine boxes (a closed lid and a prize face each).</summary>
        static GameObject OpenLuckyBox(App app)
        {
            // The Prop texts are what Draw reads back once a box is opened.
            var screen = App.Screen<FensaBex.TaldeTec.View.LuckyBoxGui>("Head", "IconImage:Image", "BackBtn", "Gamble/Box/Lid",
                "Gamble/Box/Face:Image", "Result", "Prop/PropIcon:Image", "Prop/PropName:Text", "Prop/PropTime:Text",
                "Prop/PropAdress:Text", "OKBtn").gameObject;
            App.Child(screen, "Gamble").AddComponent<ItemList>();
            GuiManager.Instance.Open<FensaBex.TaldeTec.View.LuckyBoxGui>();
            var boxes = App.Child(screen, "Gamble").GetComponent<ItemList>();
            app.RunUntil(() => boxes.Count == 9);
            return screen;
        }

        /// <summary>Opens the middle box and waits for the screen to show what it held.</summary>
        static (string, string, string) Draw(App app, GameObject screen)
        {
            // Child 4 is the fifth of the nine laid-out boxes, the middle one.
            App.Tap(App.Child(screen, "Gamble").transform.GetChild(4).gameObject);
            // Result turns active once the prize is shown.
            app.RunUntil(() => App.Child(screen, "Result").activeSelf);
            string Shown(string name) => App.Child(screen, name).GetComponent<Text>().text;
            // Returns the name, the validity line and the exchange point, in that order.
            return (Shown("PropName"), Shown("PropTime"), Shown("PropAdress"));
        }

        [Fact]
        public void ALuckyBoxShowsThePrizeItRecordedAsACouponOrThanksAndIsUsedUp()
        {
            using (var app = new App())
            {
                var user = SignIn(app);
                // Gives the user one box to open.
                Assert.True(app.Await(app.Resolve<AwardService>().AddreasureBox(1)));
                var shown = Draw(app, OpenLuckyBox(app));

                // Random.value draws the prize and cannot be seeded: the screen must show what the servers hold.
                Assert.Empty(app.Server.State.BoxesOf(user));
                // At most one award; none means the draw was a thanks.
                var award = app.Server.State.AwardsOf(user).SingleOrDefault();
                if (award == null)
                {
                    // A thanks shows only its name, with empty time and place, and no coupon is
                    // made.
                    Assert.Equal(("谢谢参与", "", ""), shown);
                    Assert.Empty(app.Server.State.Coupons);
                    return;
                }
                var coupon = app.Server.State.Coupons[award.Code];
                // A prize shows its name, its end date as a use-before line, and the exchange
                // point.
                Assert.Equal((award.Name, "限" + award.EndTime.ToString("yyyy-MM-dd") + "前使用", "兑换点：示例商店"), shown);
                // The award's name is its amount with the cash-coupon suffix, e.g. amount 2 gives
                // "2元现金券"; it is recorded as a TreasureBox award.
                Assert.Equal((coupon.Amount + "元现金券", coupon.Amount, (int)AwardType.TreasureBox), (award.Name, award.Amount, award.AwardType));
                // The award matches one of the box's prize entries by item and amount, and that
                // entry pays a positive amount.
                var prizes = app.Await(app.Resolve<LuckyBoxService>().GetLuckyBoxs());
                Assert.Contains(prizes, p => p.ItemId == award.ItemId && p.Money == award.Amount && p.Money > 0);
                // Box coupons have no minimum spend and start unused.
                Assert.Equal((0f, false), (coupon.MinMoney, coupon.Used));
            }
        }

        [Fact]
        public void TheShopTabListsItsItemsOnItsFirstOpenAndAnExchangeMakesACouponRecordsTheAwardTakesThePointsAndRefreshes()
        {
            using (var app = new App())
            {
                // Starts with 170 points.
                var user = SignIn(app, 170);
                var sells = app.Events<RefreshSellsEvent>();
                var main = App.Home();
                GuiManager.Instance.Open<MainGui>();
                // The shop tab's first open lists the items, two to a row; an item beyond the user's points is locked.
                App.Tap(App.Child(main.gameObject, "ShopBtn"));
                // The shop panel's table lists the items two to a row.
                var table = App.Child(main.gameObject, "ShopBtnPanel").GetComponentInChildren<TableView>();
                // Reads the visible rows top first, by higher localPosition.y; in each row it
                // takes the Left and Right item unless that item is scaled to zero, as its Name
                // text plus " locked" when its Lock is active.
                string[] Shown() => table.GetAllItem().Where(r => r.activeSelf).OrderByDescending(r => r.transform.localPosition.y)
                    .SelectMany(r => new[] { "Left", "Right" }.Select(r.transform.Find).Where(item => item.localScale != Vector3.zero))
                    .Select(item => item.Find(item.name + "Name").GetComponent<Text>().text + (item.Find(item.name + "Lock").gameObject.activeSelf ? " locked" : ""))
                    .ToArray();
                // With 170 points, only the third item is beyond reach.
                app.RunUntil(() => Shown().SequenceEqual(new[] { "满100减10元券", "满100减20元券", "满100减50元券 locked" }));

                bool? result = null;
                // The callback receives whether the exchange worked.
                app.Publish(new ExchangeShopItemEvent { ItemId = 2, Callback = r => result = r });
                // The second RefreshSellsEvent comes only after the exchange's refresh.
                app.RunUntil(() => sells.Count == 2);
                Assert.True(result);
                // Item 2 costs 100: 170 − 100 = 70 points left.
                Assert.Equal(70, user.Grade);
                var award = app.Server.State.Awards[user.Id].Single();
                var coupon = app.Server.State.Coupons[award.Code];
                // The coupon has a minimum of 100 and an amount of 20; the award is type 1, cost
                // 100 and valid for 7 days.
                Assert.Equal((100f, 20f), (coupon.MinMoney, coupon.Amount));
                Assert.Equal((1, 100, 7), (award.AwardType, award.Grade, (award.EndTime - award.StartTime).Days));
                // With 70 points, item 1 is still in reach but item 2 at 100 now shows locked.
                app.RunUntil(() => Shown().SequenceEqual(new[] { "满100减10元券", "满100减20元券 locked", "满100减50元券 locked" }));
                app.NoErrorLogged();

                // A reload that cannot reach the server keeps the items shown, and they can still be exchanged.
                app.SetOnline(false);
                // Offline, the exchange still answers through the callback, whose value is not
                // checked; a second of idle frames lets the failed reload settle.
                result = null;
                app.Publish(new ExchangeShopItemEvent { ItemId = 1, Callback = r => result = r });
                app.RunUntil(() => result != null);
                Host.RunUntil(() => false, 1);
                // Back online, the same item exchanges and brings a third refresh.
                app.SetOnline(true);
                result = null;
                app.Publish(new ExchangeShopItemEvent { ItemId = 1, Callback = r => result = r });
                app.RunUntil(() => sells.Count == 3);
                Assert.True(result);
            }
        }

        [Fact]
        public void MyAwardsShowBoxesFirstThenAwardsAndTheExpiredOnesOnRequest()
        {
            using (var app = new App())
            {
                SignIn(app);
                // One unopened box, a live 2-unit coupon and an exchange coupon that ended two
                // days ago.
                app.Await(app.Resolve<AwardService>().AddreasureBox(1));
                Record(app, MakeCoupon(app, 0, 2), AwardType.TreasureBox, 43, DateTime.Now.Date, DateTime.Now.AddDays(3));
                Record(app, MakeCoupon(app, 100, 10), AwardType.ExchangeItem, 1, DateTime.Now.Date.AddDays(-9), DateTime.Now.Date.AddDays(-2));

                var mine = app.Events<RefreshMineAwardsViewEvent>();
                // The mine list puts the box first, then the live coupon, reported with type
                // Collect, and leaves out the expired one.
                app.Publish(new RefreshMineAwardsEvent { ForMine = true });
                app.RunUntil(() => mine.Count == 1);
                Assert.Equal(new[] { (int)AwardType.Box, (int)AwardType.Collect }, mine[0].Awards.Select(a => a.AwardType));
                Assert.Equal("2元现金券", mine[0].Awards[1].Name);
                Assert.Equal("兑换点：示例商店", mine[0].Awards[1].Address);

                // My awards, its list a row per award, or the button to the expired ones.
                var all = app.Events<RefreshMyAwardsViewEvent>();
                // A single row template with its normal view and its button view.
                const string row = "TableView/Content/Row";
                var screen = App.Screen<MyAwardsGui>("EmtyView", "Header", "TableView:RectTransform", "TableView/Content:RectTransform", row + ":RectTransform",
                    row + "/Normal/Name:Text", row + "/Normal/Use:Text", row + "/Btn/BtnText:Text", row + "/Btn/Arrow").gameObject;
                GameObject Part(string name) => App.Child(screen, name);
                // AwardItemView's fields are set by name on the row template, as the prefab would.
                var item = Part("Row").AddComponent<AwardItemView>();
                foreach (var (field, part) in new[] { ("_normalView", "Normal"), ("_btnView", "Btn"), ("_btnArrowGo", "Arrow") }) App.Wire(item, field, Part(part));
                foreach (var (field, part) in new[] { ("_name", "Name"), ("_useText", "Use"), ("_btnText", "BtnText") }) App.Wire(item, field, Part(part).GetComponent<Text>());
                // A 750 by 1000 viewport, which holds every row checked below.
                Part("TableView").GetComponent<RectTransform>().sizeDelta = new Vector2(750, 1000);
                var table = App.Table(Part("TableView"));
                string Label(GameObject r, string path) => r.transform.Find(path).GetComponent<Text>().text;
                // The rows in view, top first: an award's name and state, or the button's label.
                string[] Rows() => table.GetAllItem().Where(r => r.activeSelf).OrderByDescending(r => r.transform.localPosition.y)
                    .Select(r => r.transform.Find("Btn").localScale == Vector3.one ? Label(r, "Btn/BtnText") : Label(r, "Normal/Name") + " " + Label(r, "Normal/Use")).ToArray();

                GuiManager.Instance.Open<MyAwardsGui>();
                app.RunUntil(() => all.Count == 1);
                // Three entries: the box, the coupon and the button to the expired ones, marked by
                // IsButton.
                Assert.Equal(3, all[0].Awards.Count);
                Assert.True(all[0].Awards[2].IsButton);
                Assert.Equal(new[] { mine[0].Awards[0].Name + " 拆开惊喜", "2元现金券 立即使用", "查看无效奖励" }, Rows());
                // Taps the Btn of the visible row that leads to the expired awards.
                App.Tap(table.GetAllItem().Single(r => r.activeSelf && Label(r, "Btn/BtnText") == "查看无效奖励").transform.Find("Btn").gameObject);
                app.RunUntil(() => all.Count == 2);
                // The second refresh puts the expired coupon at index 2 and moves the button to
                // index 3.
                var expired = all[1].Awards[2];
                Assert.True(expired.IsPastDue);
                Assert.Equal("满100减10元券", expired.Name);
                Assert.True(all[1].Awards[3].IsButton);
                // Listed below the valid ones, above the button that hides them again.
                Assert.Equal(new[] { mine[0].Awards[0].Name + " 拆开惊喜", "2元现金券 立即使用", "满100减10元券 已过期", "收起" }, Rows());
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
                var mine = app.Events<RefreshMineAwardsViewEvent>();
                app.Publish(new RefreshMineAwardsEvent { ForMine = true });
                app.RunUntil(() => mine.Count == 1);
                // A row view bound by hand to the single award; tapping it opens the exchange
                // screen.
                var row = new GameObject("Award").AddComponent<AwardItemView>();
                row.SetViewModel(mine[0].Awards.Single());
                var screen = App.Screen<ExchangeAwardGui>("Icon:Image", "QRCode:Image", "Name:Text", "DateLine:Text", "Address:Text",
                    "Code:Text", "CodeAddress:Text", "Intro:Text", "CodeView", "SucceedView", "CloseBtn").gameObject;
                Transform Part(string name) => App.Child(screen, name).transform;

                App.Tap(row.gameObject);
                // The exchange screen first hides its success view.
                app.RunUntil(() => Part("SucceedView").localScale == Vector3.zero);
                Host.RunUntil(() => false, 0.5); // the shop's answer: not used yet
                // The code view shows the coupon code and a QR holding JSON with type 1 and that
                // code.
                Assert.Equal(Vector3.one, Part("CodeView").localScale);
                Assert.Equal("兑换码：" + coupon.code, Part("Code").GetComponent<Text>().text);
                Assert.Equal("{\"type\":1,\"code\":\"" + coupon.code + "\"}", Decode(Part("QRCode").GetComponent<Image>().sprite.texture));

                // The shop takes the coupon on the server's side.
                app.Server.State.Coupons[coupon.code].Used = true;
                var all = app.Events<RefreshMyAwardsViewEvent>();
                // Closing and tapping again asks the shop anew, which now answers used, and the
                // awards list is refreshed.
                App.Tap(Part("CloseBtn").gameObject);
                App.Tap(row.gameObject);
                app.RunUntil(() => all.Count == 1);
                // The success view replaces the code view, the award is marked used, and the
                // refreshed list holds no award.
                Assert.Equal((Vector3.one, Vector3.zero), (Part("SucceedView").localScale, Part("CodeView").localScale));
                Assert.True(app.Server.State.Awards[user.Id].Single().IsUse);
                Assert.Empty(all[0].Awards);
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
                // The award recorded later is listed first.
                Assert.Equal(new[] { "满100减10元券", "2元现金券" }, records[0].Records.Select(r => r.Name));
                // Only the last row has IsLastOne.
                Assert.Equal(new[] { false, true }, records[0].Records.Select(r => r.IsLastOne));
            }
        }

        [Fact]
        public void CollectionsShowTheirStatesAndOneWithEveryFigureIsExchanged()
        {
            using (var app = new App())
            {
                var user = SignIn(app);
                // Figures 1, 4 and 2, acquired at their explore points.
                foreach (var explore in new[] { 2, 4, 3 })
                {
                    // Completing each explore point gives the user its figure.
                    Assert.True(app.Await(app.Resolve<RouteService>().SetRouteExploreComplete(explore)));
                }
                var lists = app.Events<RefreshAllCollectItemsEvent>();
                app.Publish(new AllCollcetListRefreshEvent());
                app.RunUntil(() => lists.Count == 1);
                // Collection 1 can be got; the other two cannot.
                Assert.Equal(new[] { (int)CollectExchangeState.CanGet, (int)CollectExchangeState.Unable, (int)CollectExchangeState.Unable },
                    lists[0].Collcets.Select(c => c.CollectState));
                // Collection 2 has its first material but not its second.
                Assert.Equal(new[] { true, false }, lists[0].Collcets[1].IsMaterialsGot);

                // A hot-route view model for route 1, which loads its two collections once RouteId
                // is set.
                var hot = MVVMKernelExtensions.CreateViewModel<CollectExchangeViewModel>();
                hot.RouteId = 1;
                app.RunUntil(() => hot.CollectItems.Count == 2);

                bool? result = null;
                // Exchanging collection 1 answers through the callback and refreshes the list.
                app.Publish(new ExchangeCollectEvent { CollectExchangeId = 1, Callback = r => result = r });
                app.RunUntil(() => lists.Count == 2);
                // The route view's first item drops to state 0 after the exchange.
                app.RunUntil(() => hot.CollectItems.Count == 2 && hot.CollectItems[0].CollectState == 0);
                Assert.True(result);
                // Collection 1 is now marked got, and its item is the user's single award.
                Assert.Equal((int)CollectExchangeState.IsGot, lists[1].Collcets[0].CollectState);
                Assert.Equal("郑成功纪念书签", app.Server.State.Awards[user.Id].Single().Name);

                var detail = app.Resolve<CollectItemDetailController>().Detail;
                // The detail shows item 10, then material 4 with the explore point that gave it.
                app.Publish(new ShowItemDetailEvent { ItemType = ItemType.FullReduction, ItemId = 10 });
                app.RunUntil(() => detail.ItemName == "郑成功纪念书签");
                app.Publish(new ShowMaterialDetailEvent { MaterialType = ExchangeMaterialType.Figure, MaterialId = 4 });
                app.RunUntil(() => detail.MaterialName == "殷承宗");
                Assert.Equal("钢琴之岛", detail.ExploreName);
            }
        }

        [Fact]
        public void AwardStoreListsAwardsShowsADetailBuysOneWithPointsAndDeletesIt()
        {
            using (var app = new App())
            {
                // Starts with 100 points.
                var user = SignIn(app, 100);
                var store = MVVMKernelExtensions.CreateViewModel<GradeStoreViewModel>();
                store.GetAwards.OnNext(new GetAwardsCommand { Sender = store });
                // The store lists two awards.
                app.RunUntil(() => store.Awards.Count == 2);
                var clicks = app.Events<ClickAwardEvent>();
                // Clicking the first award publishes ClickAwardEvent for award 20.
                store.Awards[0].ClickAward.OnNext(new ClickAwardCommand { Sender = store.Awards[0] });
                Assert.Equal(20, clicks.Single().AwardStore.AwardId);

                var detail = MVVMKernelExtensions.CreateViewModel<AwardDetailViewModel>();
                detail.AwardId = 20;
                detail.RefreshAward.OnNext(new RefreshAwardCommand { Sender = detail });
                // The detail loads award 20's name, its cost of 60 and two parameters.
                app.RunUntil(() => detail.Parameters.Count == 2);
                Assert.Equal(("日光岩纪念徽章", 60), (detail.AwardName, detail.AwardGrade));
                Assert.Equal(("材质", "锌合金"), (detail.Parameters[0].Title, detail.Parameters[0].Content));

                var results = app.Events<AddUserAwardEvent>();
                var exchange = MVVMKernelExtensions.CreateViewModel<ExchangeAwardViewModel>();
                exchange.AwardId = 20;
                // Buying award 20 costs 60: 100 − 60 = 40 left, and the award joins the user's
                // awards.
                exchange.AddUserAward.OnNext(new AddUserAwardCommand { Sender = exchange });
                app.RunUntil(() => results.Count == 1);
                Assert.True(results[0].isSucceed);
                Assert.Equal(40, user.Grade);
                Assert.Equal(20, app.Server.State.UserAwards[user.Id].Single());
                var grade = MVVMKernelExtensions.CreateViewModel<UserGradeGuiViewModel>();
                // A separate view model reads the balance of 40 from the server.
                grade.GetUserGrade.OnNext(new GetUserGradeCommand { Sender = grade });
                app.RunUntil(() => grade.UserGrade == 40);

                var refreshes = app.Events<RefreshMineAwardsEvent>();
                // Deleting it from the detail removes it from the user's awards and asks the mine
                // list to refresh.
                detail.DeleteAwardHint.OnNext(new DeleteAwardHintCommand { Sender = detail });
                app.RunUntil(() => refreshes.Count == 1);
                Assert.Empty(app.Server.State.UserAwards[user.Id]);
            }
        }

        [Fact]
        public void SigningInAndClaimingATaskGivePointsThatThePointsRecordShows()
        {
            using (var app = new App())
            {
                var user = SignIn(app);
                // A sign-in recorded yesterday makes the count start at 1.
                app.Server.State.SignDaysOf(user).Add(DateTime.Today.AddDays(-1));
                var info = MVVMKernelExtensions.CreateViewModel<UserGradeInfoViewModel>();
                var sign = MVVMKernelExtensions.CreateViewModel<UserSignViewModel>();
                sign.GetUserSign.OnNext(new GetUserSignCommand { Sender = sign });
                app.RunUntil(() => sign.SignDays == 1);
                Assert.False(sign.IsSigned);
                // Signing today gives 5 points and raises the count to 2.
                sign.ClickSign.OnNext(new ClickSignCommand { Sender = sign });
                app.RunUntil(() => sign.IsSigned && info.Grade == 5);
                Assert.Equal(2, sign.SignDays);

                var boxes = app.Resolve<AwardService>();
                // Opening a box completes the box task.
                Assert.True(app.Await(boxes.AddreasureBox(1)) && app.Await(boxes.UseTreasureBox(1)));
                var tasks = MVVMKernelExtensions.CreateViewModel<GradeTaskViewModel>();
                tasks.GetGradeTask.OnNext(new GetGradeTaskCommand { Sender = tasks });
                app.RunUntil(() => tasks.Tasks.Count == 3);
                // Of the three tasks, only the second, the box task, is done.
                Assert.Equal(new[] { false, true, false }, tasks.Tasks.Select(t => t.IsDone));
                var box = tasks.Tasks[1];
                // Claiming it adds 5 more: 5 + 5 = 10.
                box.ClickGradeTask.OnNext(new ClickGradeTaskCommand { Sender = box });
                app.RunUntil(() => box.IsGot && info.Grade == 10);

                var contents = app.Events<RefreshMyGradeContentEvent>();
                app.Publish(new MyGradeStatusEvent { MyGradeTop = MyGradeTop.Record });
                app.RunUntil(() => contents.Count == 1);
                // The points record lists the box first, then the sign-in, 5 points each.
                Assert.Equal(new[] { ("打开一个宝箱", 5), ("签到", 5) }, contents[0].GradeRecords.Select(r => (r.Name, r.Grade)));
                // The first record's Suffix has two comma-separated parts.
                Assert.Equal(2, contents[0].GradeRecords[0].Suffix.Split(',').Length);
                app.Publish(new MyGradeStatusEvent { MyGradeTop = MyGradeTop.Award });
                app.RunUntil(() => contents.Count == 2);
                // The award tab lists costs of 60 and 150.
                Assert.Equal(new[] { 60, 150 }, contents[1].Awards.Select(a => a.Grade));
            }
        }

        [Fact]
        public void AchievementsShowWhichAreReachedInTheirOrder()
        {
            using (var app = new App())
            {
                SignIn(app);
                Assert.True(app.Await(app.Resolve<GradeService>().Sign()));
                var list = MVVMKernelExtensions.CreateViewModel<AccomplishmentsViewModel>();
                list.GetAccomplishments.OnNext(new GetAccomplishmentsCommand { Sender = list });
                // Waits for four items with every badge picture loaded.
                app.RunUntil(() => list.AccomplishmentItem.Count == 4 && list.AccomplishmentItem.All(a => a.BadgePicture != null));
                // One of four reached: the first, with state 0 and dated today; the others have
                // state 1.
                Assert.Equal("1/4", list.AccomplishmentSum);
                Assert.Equal(new[] { 0, 1, 1, 1 }, list.AccomplishmentItem.Select(a => a.State));
                Assert.Equal(("初来乍到", DateTime.Today.ToString("yyyy-MM-dd")), (list.AccomplishmentItem[0].Name, list.AccomplishmentItem[0].GetTime));
            }
        }

        [Fact]
        public void RulesRefuseTooFewPointsAnExpiredOrUsedAwardAnOpenedBoxAndAWrongSignature()
        {
            using (var app = new App())
            {
                // Starts with 30 points.
                SignIn(app, 30);
                var grades = app.Resolve<GradeService>();
                // Spending 31 of 30 is refused, while exactly 30 leaves 0.
                Assert.False(app.Await(grades.AddUserGrade(-31)));
                Assert.True(app.Await(grades.AddUserGrade(-30)));
                Assert.Equal(0, app.Await(grades.GetUserGrade()));
                // Award 20 costs 60, too much for 0 points.
                Assert.False(app.Await(app.Resolve<Assets.Code.Usr.Services.UserAwardServices>().AddUserAward(20)));
                // Signing in is allowed once a day.
                Assert.True(app.Await(grades.Sign()));
                Assert.False(app.Await(grades.Sign()));
                // Claiming task 1 is refused at this point.
                Assert.False(app.Await(grades.FinishGradeTask(1)));

                var collects = app.Resolve<CollectExchangeService>();
                // A coupon that ended yesterday is refused for use, listed among the overdue
                // awards and absent from the user's awards.
                var expired = MakeCoupon(app, 0, 2);
                Record(app, expired, AwardType.TreasureBox, 43, DateTime.Now.Date.AddDays(-5), DateTime.Now.Date.AddDays(-1));
                Assert.False(app.Await(collects.SetExchangeAwardUse(expired.code)));
                Assert.Equal(expired.code, app.Await(collects.GetOverDueAwards()).Single().Code);
                Assert.Empty(app.Await(collects.GetUserAwards()));
                // A live coupon can be used only once.
                var used = MakeCoupon(app, 0, 5);
                Record(app, used, AwardType.TreasureBox, 44, DateTime.Now.Date, DateTime.Now.AddDays(3));
                Assert.True(app.Await(collects.SetExchangeAwardUse(used.code)));
                Assert.False(app.Await(collects.SetExchangeAwardUse(used.code)));

                var awards = app.Resolve<AwardService>();
                // A box can be opened only once.
                app.Await(awards.AddreasureBox(1));
                Assert.True(app.Await(awards.UseTreasureBox(1)));
                Assert.False(app.Await(awards.UseTreasureBox(1)));

                // Asks the coupon query endpoint directly, with the coupon code encrypted and a
                // signature the server does not accept; its answer must carry code 1.
                var request = UnityEngine.Networking.UnityWebRequest.Get("http://coupons.example/api/clearing/Third/queryCoupon?timestamp=1"
                    + "&open_id=YOUR_OPEN_ID&data=" + EncryptHelper.AesEncrypt("{\"code\":\"" + used.code + "\"}", "REPLACE_WITH_32_BYTE_AES_KEY_000")
                    + "&sign=" + new string('0', 32));
                request.SendWebRequest();
                app.RunUntil(() => request.isDone);
                Assert.Contains("\"code\":1", request.downloadHandler.text);
                // Asking the shop about an unknown code answers Code 2.
                Assert.Equal(2, app.Await(app.Resolve<ShopService>().GetShopState<ShopDataDto>("unknown")).Code);
            }
        }

        [Fact]
        public void ALuckyBoxPaysNothingOnceTheBoxesHavePaidTheirMaximum()
        {
            using (var app = new App())
            {
                var user = SignIn(app);
                // Lucky boxes pay at most 20 in all.
                Assert.Equal(20f, app.Await(app.Resolve<LuckyBoxService>().GetLuckyBoxMaxmoneys()));
                // Won yesterday.
                for (var i = 0; i < 2; i++)
                {
                    // Two 10-unit box coupons: 10 + 10 = 20, the maximum already paid.
                    Record(app, MakeCoupon(app, 0, 10), AwardType.TreasureBox, 45, DateTime.Now.Date.AddDays(-1), DateTime.Now.AddDays(3));
                }
                Assert.True(app.Await(app.Resolve<AwardService>().AddreasureBox(1)));

                // The draw shows a thanks, no coupon or award is added, and the box is used up.
                Assert.Equal(("谢谢参与", "", ""), Draw(app, OpenLuckyBox(app)));
                Assert.Equal(2, app.Server.State.Coupons.Count);
                Assert.Equal(2, app.Server.State.AwardsOf(user).Count);
                Assert.Empty(app.Server.State.BoxesOf(user));
                // The box opened, though empty, is today's "open a box" task done.
                var tasks = MVVMKernelExtensions.CreateViewModel<GradeTaskViewModel>();
                tasks.GetGradeTask.OnNext(new GetGradeTaskCommand { Sender = tasks });
                app.RunUntil(() => tasks.Tasks.Count == 3);
                // The second task is the box task, and it is done.
                Assert.Equal(("打开一个宝箱", true), (tasks.Tasks[1].Name, tasks.Tasks[1].IsDone));
            }
        }

        static string Decode(Texture2D texture)
        {
            // GetRawTextureData gives bytes in the texture's own format, which is read here as
            // RGBA32.
            var source = new RGBLuminanceSource(texture.GetRawTextureData(), texture.width, texture.height, RGBLuminanceSource.BitmapFormat.RGBA32);
            // Binarizes the image and decodes one QR code, returning its text.
            return new QRCodeReader().decode(new BinaryBitmap(new HybridBinarizer(source))).Text;
        }
    }
}
