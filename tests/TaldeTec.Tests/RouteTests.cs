using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using Server;
using TaldeTec.SimpleClasses;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>
    /// The routes against the seed of stubs/Server/data/routes.json: route 1 (日光岩寻踪) has 7 explore points of which
    /// 3 count (the 4 lucky boxes do not), route 2 (菽庄听琴) 6 of which 2 count; route 1 has 3 comments.
    /// </summary>
    [Collection("Kernel")]
    public class RouteTests : IDisposable
    {
        private const string Visitor = "13800000001";
        private readonly double[] _gps = HostSettings.Gps;

        public void Dispose()
        {
            HostSettings.Gps = _gps;
        }

        /// <summary>The share screen where its prefab would be, under the Canvas: it keeps the args it is opened with.</summary>
        private class ShareGui : TaldeTec.ShareGui
        {
            public static object[] Shared;
            public override void Init() { }
            public override void SetArgs() { Shared = args; }
        }

        private static T Created<T>() where T : uFrame.MVVM.ViewModels.ViewModel
        {
            return MVVMKernelExtensions.CreateViewModel<T>();
        }

        private static int VisitorId(App app)
        {
            return app.Server.State.FindUser(Visitor).Id;
        }

        [Fact]
        public void TheMainRoutesExploreListShowsEachPointsStateAndTheProgressFollowsACompletion()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                var routes = app.Resolve<RouteService>();
                Assert.True(app.Await(routes.SetRouteExploreComplete(3)));
                var explores = app.Events<RefreshExplores>();
                var list = Created<ExploreListViewModel>();
                var process = Created<MainPageRouteProcessViewModel>();
                app.RunUntil(() => list.Process == "1/3" && process.ProcessStr == "1/3");

                Assert.Equal("日光岩寻踪", list.RouteName);
                Assert.Equal("预计游玩120分钟", list.PlayTime);
                Assert.Equal(1 / 3f, list.Complete);
                var shown = explores.Last().ExploreItems;
                Assert.Equal(new[] { 3, 2, 5, 6, 7, 8, 9 }, shown.Select(e => e.ExploreId));
                Assert.Equal(new[] { "文化驿站", "人物踪迹", "录音带", "幸运盒" }, shown.Take(4).Select(e => e.EventType));
                Assert.True(shown[0].IsComplete);
                Assert.Equal(new[] { 2 }, shown[0].FigureIds); // 日光岩种子, acquired at point 3
                Assert.Equal("日光岩寻踪", process.RouteName);

                // As the quiz completes a point: the route's progress and list refresh.
                Assert.True(app.Await(routes.SetRouteExploreComplete(2)));
                app.RunUntil(() => list.Process == "2/3" && process.ProcessStr == "2/3");
                Assert.Equal(2 / 3f, process.ProcessValue);
            }
        }

        [Fact]
        public void RouteDetailShowsTheRouteItsNewestCommentsAndRecommendsAndIsFavouredSharedAndChosen()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                var recommends = app.Events<RefreshRecommendEvent>();
                var refreshes = app.Events<MainPageRouteProcessRefresEvent>();
                var detail = Created<RouteDetailViewModel>();
                // As RouteDetailGui.SetArgs sets the route and the view refreshes on the change.
                detail.PathId = 1;
                detail.Refresh.OnNext(new RefreshCommand { Sender = detail });
                app.RunUntil(() => recommends.Count == 1 && detail.Comments.Count == 2 && detail.LoveCnt != null
                                   && detail.Comments.All(c => c.UserIcon != null) && detail.Icon != null);

                Assert.Equal("日光岩寻踪", detail.PathName);
                Assert.Equal("沿着郑成功的足迹登上日光岩。", detail.IntroShow);
                Assert.Equal("120", detail.RecommendTime);
                Assert.True(detail.IsLogin);
                Assert.Equal(new[] { "日光岩上风很大，记得带外套。", "战船那一站的问答有点难。" }, detail.Comments.Select(c => c.Content));
                Assert.Equal(new[] { "游客", "测试员" }, detail.Comments.Select(c => c.UserName));
                Assert.Equal(new[] { "日光岩顶", "郑成功纪念馆", "龙头山寨" }, recommends[0].RecommendPlace.Select(p => p.PlaceName));
                Assert.Equal(new[] { 1, 2, 3 }, recommends[0].RecommendPlace.Select(p => p.PlaceId));
                Assert.False(detail.IsLove);
                Assert.Equal("0", detail.LoveCnt);

                detail.SetLove.OnNext(new SetLoveCommand { Sender = detail });
                app.RunUntil(() => detail.IsLove && detail.LoveCnt == "1");
                Assert.Contains(VisitorId(app), app.Server.State.RouteLoves[1]);

                detail.Comment = "走完全程两个小时。";
                detail.Send.OnNext(new SendCommand { Sender = detail });
                app.RunUntil(() => detail.Comment == "" && detail.Comments[0].Content == "走完全程两个小时。");
                Assert.Equal("游客", detail.Comments[0].UserName);
                Assert.Equal("日光岩上风很大，记得带外套。", detail.Comments[1].Content);
                Assert.Equal("走完全程两个小时。", app.Server.State.RouteComments.Last().Content);

                var screen = new GameObject("ShareGui");
                screen.SetActive(false);
                screen.transform.SetParent(new GameObject("Canvas").transform, false);
                screen.AddComponent<ShareGui>();
                ShareGui.Shared = null;
                detail.Share.OnNext(new ShareCommand { Sender = detail });
                app.RunUntil(() => ShareGui.Shared != null);
                Assert.Equal(new object[] { "route1.png", "" }, ShareGui.Shared);

                detail.PathId = 2;
                detail.ChooseRoute.OnNext(new ChooseRouteCommand { Sender = detail });
                app.RunUntil(() => refreshes.Count == 1);
                Assert.Equal(2, refreshes[0].RouteId);
                Assert.Equal(2, app.Server.State.MainRoutes[VisitorId(app)]);
                Assert.Equal(2, app.Resolve<SettingService>().MainRouteId);
            }
        }

        [Fact]
        public void RouteCommentsComeAPageAtATimeNewestFirstAndAPostedOneGoesOnTopAndIsNotRepeatedByTheNextPage()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                var state = app.Server.State;
                for (var i = 0; i < 12; i++)
                {
                    state.RouteComments.Add(new RouteCommentRecord { RouteId = 1, UserId = 1, UserName = "测试员", Content = "第" + i + "条", DateTime = DateTime.Now });
                }

                var pages = app.Events<RouteCommentEvent>();
                var comments = Created<RouteCommentViewModel>();
                // As RouteCommentGui.Open asks for them.
                app.Publish(new RefreshRouteCommentEvent());
                app.RunUntil(() => pages.Count == 1);
                Assert.Equal(10, comments.Comments.Count);
                Assert.Equal("第11条", comments.Comments[0].Content);

                var hints = app.Events<ShowHintCommand>();
                comments.Comment = "推荐傍晚来。";
                comments.AddComment.OnNext(new AddCommentCommand { Sender = comments });
                app.RunUntil(() => pages.Count == 2);
                Assert.Equal("推荐傍晚来。", comments.Comments[0].Content);
                Assert.Equal("游客", comments.Comments[0].UserName);
                Assert.Equal("发送成功", hints.Single().Message);
                Assert.Equal(VisitorId(app), state.RouteComments.Last().UserId);

                // The next page starts after the comments shown, the new one counted: each comment once, newest first.
                comments.AddNewComments.OnNext(new AddNewCommentsCommand { Sender = comments });
                app.RunUntil(() => pages.Count == 3);
                var all = state.RouteComments.Where(c => c.RouteId == 1).Reverse().Select(c => c.Content);
                Assert.Equal(all, comments.Comments.Select(c => c.Content));
                Assert.Equal(16, comments.Comments.Count);
                Assert.Equal("跟着郑成功走了一圈，值！", comments.Comments.Last().Content);
            }
        }

        [Fact]
        public void TheRouteListShowsEachRoutesProgressAndBrowsesAndTheNearestPointChoosesOnlyTheFirstMainRoute()
        {
            string data;
            using (var app = new App())
            {
                app.SignIn(Visitor);
                app.StartMap();
                StandAt(app, 280, -215); // 5 m from route 2's stone tablet
                var items = app.Events<RefreshRouteItemsEvent>();
                var element = Created<RouteElementViewModel>();
                app.RunUntil(() => items.Count == 1);

                Assert.Equal("菽庄听琴", element.Name);
                Assert.Equal(2, app.Resolve<SettingService>().MainRouteId);
                var routes = element.RouteItems;
                Assert.Equal(new[] { "日光岩寻踪", "菽庄听琴" }, routes.Select(r => r.Name));
                Assert.Equal(new[] { false, true }, routes.Select(r => r.IsChoose));
                Assert.Equal(new[] { "0/3", "0/2" }, routes.Select(r => r.ProcessShow));
                Assert.Equal(new[] { "0", "1" }, routes.Select(r => r.Browse));
                Assert.Equal(new[] { "Route1", "Route2" }, routes.Select(r => r.PicName));
                Assert.Equal("预计游玩90分钟", routes[1].RecommendTime);

                // As RouteListGui confirms another route.
                app.Publish(new SetMainRouteEvent { RouteId = 1 });
                app.RunUntil(() => items.Count == 2);
                Assert.Equal("日光岩寻踪", element.Name);
                Assert.Equal(new[] { true, false }, routes.Select(r => r.IsChoose));
                Assert.Equal(new[] { "1", "1" }, routes.Select(r => r.Browse));

                // Completing a point of another route than the main one refreshes the list.
                Assert.True(app.Await(app.Resolve<RouteService>().SetRouteExploreComplete(4)));
                app.RunUntil(() => items.Count == 3);
                Assert.Equal(new[] { "0/3", "1/2" }, routes.Select(r => r.ProcessShow));
                Assert.Equal(0.5f, routes[1].Process);
                data = HostSettings.DataPath;
            }

            // Only the first start chooses by the nearest point: the next keeps the route chosen.
            using (var app = new App(dataPath: data))
            {
                app.StartMap();
                StandAt(app, 280, -215);
                var items = app.Events<RefreshRouteItemsEvent>();
                var element = Created<RouteElementViewModel>();
                app.RunUntil(() => items.Count == 1);
                Assert.Equal("日光岩寻踪", element.Name);
            }
        }

        /// <summary>Whether the markers of a level of the map show these names and no others (a group's marker shows
        /// its count instead).</summary>
        private static bool Shows(ItemList level, params string[] names)
        {
            var shown = level.transform.Cast<Transform>().Select(t => App.Child(t.gameObject, "Name"))
                .Where(name => name.activeInHierarchy).Select(name => name.GetComponent<Text>().text);
            return shown.OrderBy(n => n, StringComparer.Ordinal).SequenceEqual(names.OrderBy(n => n, StringComparer.Ordinal));
        }

        [Fact]
        public void TheSelectedRouteBringsItsExplorePointsOnTheMap()
        {
            using (var app = new App())
            {
                var explores = app.StartMap();
                var levels = App.Map().Levels;
                // Set up, the map shows the places.
                app.RunUntil(() => Shows(levels[1], "日光岩顶", "郑成功纪念馆", "龙头山寨", "菽庄花园", "钢琴博物馆", "游客服务中心"));
                // The explore tab of the map's header: the main route's points and those of every route (point 1).
                app.Publish(new SwitchTopEvent { topPlane = (int)PlaceType.Find });
                var lucky = new[] { "幸运盒·琴园路", "幸运盒·升旗山", "幸运盒·内厝澳", "幸运盒·观海园" };
                app.RunUntil(() => Shows(levels[1], lucky.Concat(new[] { "幸运问答", "郑成功的战船", "日光岩的传说", "鼓浪石的涛声" }).ToArray()));
                // On the first level points 2 and 3 are one marker, of their group.
                Assert.True(Shows(levels[0], lucky.Concat(new[] { "幸运问答", "鼓浪石的涛声" }).ToArray()));

                // The route list: RouteItemView asks to change to route 2, with its picture name; the user confirms.
                var list = App.Ui("RouteListGui", "RouteListBtn", "RouteListArrow", "Bg", "Content", "TableView",
                    "ChangeRouteView", "CancleBtn", "SureBtn");
                App.Child(list, "Content").AddComponent<RectTransform>();
                list.AddComponent<RouteListGui>().Init();
                list.SetActive(true);
                app.Publish(new OpenChangeMainRouteViewEvent { RouteId = 2, RouteName = "Route2" });
                App.Tap(App.Child(list, "SureBtn"));

                var route2 = new[] { "幸运问答", "钢琴之岛", "四十四桥的石碑", "幸运盒·港仔后", "幸运盒·百鸟园", "幸运盒·补山园", "幸运盒·听涛轩" };
                app.RunUntil(() => Shows(levels[0], route2) && Shows(levels[1], route2));
                Assert.Equal(new[] { 1, 4, 10, 11, 12, 13, 14 }, explores.mExploreDto.Select(e => e.Id));
                Assert.Equal(2, app.Resolve<SettingService>().MainRouteId);
            }
        }

        [Fact]
        public void WithoutAMainRouteTheStoredOneIsUsedAndALoggedOutChoiceStaysLocalUntilSignIn()
        {
            using (var app = new App())
            {
                var routes = app.Resolve<RouteService>();
                var settings = app.Resolve<SettingService>();
                Assert.Equal(1, app.Await(routes.GetMainpageRouteId()));

                // The detail page's choice needs sign-in: nothing changes.
                var refreshes = app.Events<MainPageRouteProcessRefresEvent>();
                var detail = Created<RouteDetailViewModel>();
                detail.PathId = 2;
                detail.ChooseRoute.OnNext(new ChooseRouteCommand { Sender = detail });
                Host.RunUntil(() => false, 0.5);
                Assert.Empty(refreshes);
                Assert.Equal(1, settings.MainRouteId);

                // The route list's choice is kept on the device.
                app.Publish(new SetMainRouteEvent { RouteId = 2 });
                app.RunUntil(() => refreshes.Count == 1);
                Assert.Equal(2, app.Await(routes.GetMainpageRouteId()));
                Assert.Empty(app.Server.State.MainRoutes);

                // After sign-in the server has none for the user (−1) until the main page hands the choice on.
                app.SignIn(Visitor);
                Assert.Equal(2, app.Await(routes.GetMainpageRouteId()));
                Assert.Empty(app.Server.State.MainRoutes);
                app.Publish(new ResetMainRouteLoginEvent());
                app.RunUntil(() => app.Server.State.MainRoutes.ContainsKey(VisitorId(app)));
                Assert.Equal(2, app.Server.State.MainRoutes[VisitorId(app)]);
            }
        }

        [Fact]
        public void ASecondFavourTakesItBackAndFavouringNeedsSignIn()
        {
            using (var app = new App())
            {
                var detail = Created<RouteDetailViewModel>();
                detail.PathId = 1;
                detail.SetLove.OnNext(new SetLoveCommand { Sender = detail });
                Host.RunUntil(() => false, 0.5);
                Assert.Null(detail.LoveCnt);
                Assert.False(app.Server.State.RouteLoves.ContainsKey(1));

                app.SignIn(Visitor);
                detail.SetLove.OnNext(new SetLoveCommand { Sender = detail });
                app.RunUntil(() => detail.LoveCnt == "1");
                Assert.True(detail.IsLove);
                detail.SetLove.OnNext(new SetLoveCommand { Sender = detail });
                app.RunUntil(() => detail.LoveCnt == "0");
                Assert.False(detail.IsLove);
            }
        }

        [Fact]
        public void CommentsArePagedPastTheEndAndAnEmptyOrOverlongOneIsRefused()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                var state = app.Server.State;
                for (var i = 0; i < 31; i++)
                {
                    state.RouteComments.Add(new RouteCommentRecord { RouteId = 1, UserId = 1, UserName = "测试员", Content = "第" + i + "条", DateTime = DateTime.Now });
                }

                var pages = app.Events<RouteCommentEvent>();
                var comments = Created<RouteCommentViewModel>();
                app.Publish(new RefreshRouteCommentEvent());
                app.RunUntil(() => pages.Count == 1);
                for (var page = 2; page <= 4; page++)
                {
                    comments.AddNewComments.OnNext(new AddNewCommentsCommand { Sender = comments });
                    app.RunUntil(() => pages.Count == page);
                }

                var all = state.RouteComments.Where(c => c.RouteId == 1).Reverse().Select(c => c.Content);
                Assert.Equal(all, comments.Comments.Select(c => c.Content));
                comments.AddNewComments.OnNext(new AddNewCommentsCommand { Sender = comments });
                Host.RunUntil(() => false, 0.5);
                Assert.Equal(4, pages.Count);
                Assert.Equal(34, comments.Comments.Count);

                var hints = app.Events<ShowHintCommand>();
                foreach (var text in new[] { "", new string('长', 101), new string('好', 100) })
                {
                    var count = hints.Count;
                    comments.Comment = text;
                    comments.AddComment.OnNext(new AddCommentCommand { Sender = comments });
                    app.RunUntil(() => hints.Count > count);
                }

                Assert.Equal(new[] { "发送内容不能为空", "网络异常，请检查网络", "发送成功" }, hints.Select(h => h.Message));
                Assert.Equal(35, comments.Comments.Count);
                Assert.Equal(35, state.RouteComments.Count(c => c.RouteId == 1));
                Assert.Equal(100, state.RouteComments.Last().Content.Length);
            }
        }

        /// <summary>Metres east and north of the map's centre, 118.0665,24.4450; frames run until the map has it.</summary>
        private static void StandAt(App app, double east, double north)
        {
            App.StandAt(east, north);
            var target = new Vector2((float)east, (float)north) * 4.32f;
            app.RunUntil(() => Vector2.Distance(MapService.Instance.UserMapPos, target) < 5);
        }
    }
}
