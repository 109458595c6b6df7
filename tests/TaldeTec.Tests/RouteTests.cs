/*
 * Drives the route features end to end through an App, which signs in a visitor, runs frames and
 * exposes a stub server whose State the assertions read. Each test builds the screens it needs
 * from named parts and uses App.Wire to set the fields those screens read. It then acts through
 * taps, published events and view-model commands, and calls RunUntil until the expected texts,
 * events or server records appear. DetailScreen, ShareScreen, Shows and StandAt are shared
 * helpers. Tests in the "Kernel" collection run one at a time, and Dispose puts back the GPS
 * setting captured when the test began.
 */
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
        /// <summary>
        /// The account most tests sign in as; comments posted by it show the user name the
        /// assertions expect, and VisitorId finds its server id to check records written for it.
        /// </summary>
        private const string Visitor = "13800000001";
        /// <summary>
        /// xUnit makes a new instance for each test, so this copy holds the setting as it was
        /// before that test ran.
        /// </summary>
        private readonly double[] _gps = HostSettings.Gps;

        public void Dispose()
        {
            // Restores the global setting so a position changed during one test does not carry
            // into the next test of the collection.
            HostSettings.Gps = _gps;
        }

        /// <summary>The route detail's screen as its prefab holds it: the detail view (name, time, favour count, the intro
        /// with its read-more label, the icon, the comment template with its texts), the comment bar, and the list of
        /// recommended places (a row: icon and name).</summary>
        private static RouteDetailGui DetailScreen()
        {
            // Path prefix of the detail view's children. Part below looks parts up by their last
            // name only, so the prefix matters only when declaring them.
            const string view = "Content/DetailView/";
            // Each entry names a part by its path under the screen, with an optional colon and the
            // component type to give it, such as "Content:RectTransform".
            var gui = App.Screen<RouteDetailGui>("BackBtn", "SendComment/SendBtn", "SendComment/InputField:InputField", "Content:RectTransform",
                "Content/DetailView:RectTransform", view + "Intro:RectTransform", view + "ReadAll:Text", view + "Icon:Image",
                view + "PathName:Text", view + "RecommendTime:Text", view + "LoveCnt:Text", view + "CommentName:Text", view + "LoveBtn:Toggle", view + "ChooseBtn",
                view + "ShareBtn", view + "Comments", view + "Comment:RectTransform", view + "Comment/Bg:Image", view + "Comment/CommentText:Text",
                view + "Comment/UserName:Text", view + "Comment/Time:Text", view + "Comment/UserIcon:Image", "Content/Middle:RectTransform", "Content/Bottom:RectTransform",
                "Content/RecommendTableView:RectTransform", "Content/RecommendTableView/Content/Place:RectTransform",
                "Content/RecommendTableView/Content/Place/PlaceIcon:Image", "Content/RecommendTableView/Content/Place/PlaceName:Text");
            GameObject Part(string name) => App.Child(gui.gameObject, name);
            // The detail view is the target of most wiring below; the intro text and icon point
            // back to it through their View fields.
            var detail = Part("DetailView").AddComponent<RouteDetailView>();
            var intro = Part("Intro").AddComponent<Text>().gameObject.AddComponent<ShowTextCtr>();
            intro.View = detail;
            // App.Wire sets the named field on the component, standing in for the reference a
            // prefab would hold.
            App.Wire(intro, "_readAllBtn", Part("ReadAll").GetComponent<Text>());
            var icon = Part("Icon").AddComponent<RouteIntroIcon>();
            icon.View = detail;
            var comment = Part("Comment");
            // The comment template is inactive and sits beside Comments, not under it, so the
            // tests' comments probe counts only the items placed under Comments.
            comment.SetActive(false);
            var commentView = comment.AddComponent<CommentItemView>();
            // Both the content input and the content text field are wired to the same Text, so
            // either path fills the visible comment.
            App.Wire(commentView, "_ContentInput", Part("CommentText").GetComponent<Text>());
            App.Wire(commentView, "_UserNameInput", Part("UserName").GetComponent<Text>());
            App.Wire(commentView, "_DataTimeInput", Part("Time").GetComponent<Text>());
            App.Wire(commentView, "_contentText", Part("CommentText").GetComponent<Text>());
            App.Wire(commentView, "_bg", Part("Bg").GetComponent<Image>());
            var userIcon = Part("UserIcon").AddComponent<CommentUserIcon>();
            App.Wire(userIcon, "mIcon", Part("UserIcon").GetComponent<Image>());
            // The comment row reaches its user's icon through this component, which owns the Image
            // the icon test reads.
            App.Wire(commentView, "_CommentUserIcon", userIcon);
            // Each pair is a field of RouteDetailView and the part or component it refers to;
            // buttons are given as GameObjects, inputs as their components.
            foreach (var (field, value) in new (string, object)[]
            {
                ("_ShowTextCtr", intro), ("_RouteIntroIcon", icon), ("_DrawCommentItem", comment.AddComponent<DrawCommentItem>()),
                ("_CommentsParent", Part("Comments").transform), ("_PathNameInput", Part("PathName").GetComponent<Text>()),
                ("_RecommendTimeInput", Part("RecommendTime").GetComponent<Text>()), ("_LoveCntInput", Part("LoveCnt").GetComponent<Text>()),
                ("_CommentNameInput", Part("CommentName").GetComponent<Text>()),
                ("_IntroShowInput", Part("Intro").GetComponent<Text>()), ("_CommentInput", Part("InputField").GetComponent<InputField>()),
                ("_SetLoveTarget", Part("LoveBtn")), ("_IsLoveToggle", Part("LoveBtn").GetComponent<Toggle>()), ("_SendTarget", Part("SendBtn")), ("_ChooseRouteTarget", Part("ChooseBtn")),
                ("_ShareTarget", Part("ShareBtn")), ("_ReadAllIntroTarget", Part("ReadAll"))
            })
            {
                App.Wire(detail, field, value);
            }
            var place = Part("Place").AddComponent<DrawPlaceItem>();
            App.Wire(place, "_icon", Part("PlaceIcon").GetComponent<Image>());
            App.Wire(place, "_placeName", Part("PlaceName").GetComponent<Text>());
            // 450 tall against 150 per row gives the table room for 450 / 150 = 3 rows, the number
            // of recommended places the detail test waits for.
            Part("RecommendTableView").GetComponent<RectTransform>().sizeDelta = new Vector2(600, 450);
            Part("Place").GetComponent<RectTransform>().sizeDelta = new Vector2(600, 150);
            // The table's Content child gets a RectTransform before App.Table sets up the table on
            // it.
            Part("RecommendTableView").transform.Find("Content").gameObject.AddComponent<RectTransform>();
            App.Table(Part("RecommendTableView"));
            return gui;
        }

        /// <summary>The share screen as its prefab holds it (the picture, the date's place, the user's view, the panel's
        /// place), with the prefabs of its share panel and of the third-party share.</summary>
        private static TaldeTec.ShareGui ShareScreen()
        {
            // The share screen's parts. ShareImage gets its Image below, and the test later checks
            // that the image has a sprite.
            var gui = App.Screen<TaldeTec.ShareGui>("ShareImage:RectTransform", "ShareDate:RectTransform", "Bg", "ShareBottom", "User", "User/Nick:Text", "User/Icon:Image");
            App.Child(gui.gameObject, "ShareImage").AddComponent<Image>();
            gui.UserView = App.Child(gui.gameObject, "User").AddComponent<UserInfoView>();
            App.Wire(gui.UserView, "_UserNickText", App.Child(gui.gameObject, "Nick").GetComponent<Text>());
            App.Wire(gui.UserView, "_IconImage", App.Child(gui.gameObject, "Icon").GetComponent<Image>());
            // The share panel prefab with its four share buttons and the OtherBack button; the
            // detail test taps the WeChat button and then OtherBack.
            var panel = App.Prefab<SharePanel>("ShareImage:Image", "SharePYBtn", "ShareQQBtn", "ShareWXBtn", "ShareWeiboBtn", "OtherBack", "Frame");
            panel.Frame = App.Child(panel.gameObject, "Frame");
            // Registers the third-party share prefab so the panel can create it when a share
            // button is tapped.
            App.Prefab<ThirdShareGui>();
            return gui;
        }

        /// <summary>
        /// Makes the view model through the kernel, so it receives the events the tests publish and
        /// its commands reach the services.
        /// </summary>
        private static T Created<T>() where T : uFrame.MVVM.ViewModels.ViewModel
        {
            return MVVMKernelExtensions.CreateViewModel<T>();
        }

        /// <summary>
        /// The server id of the signed-in visitor, used to find that user's favours and main-route
        /// entry in the server state.
        /// </summary>
        private static int VisitorId(App app)
        {
            return app.Server.State.FindUser(Visitor).Id;
        }

        [Fact]
        public void TheMainRoutesExploreListShowsEachPointsStateTheProgressFollowsACompletionAndItsDetailButtonOpensTheRoute()
        {
            using (var app = new App())
            {
                // The explore list needs a signed-in user and a started map; the comment below
                // notes that the map has loaded the places.
                app.SignIn(Visitor);
                app.StartMap();
                var routes = app.Resolve<RouteService>();
                // Completing point 3 before the list opens makes its first progress 1 of route 1's
                // 3 counting points, shown as "1/3".
                Assert.True(app.Await(routes.SetRouteExploreComplete(3)));
                // Collects every RefreshExplores published from here on; the last one holds the
                // items the list drew.
                var explores = app.Events<RefreshExplores>();
                // Created before the list opens, so it follows the same progress changes; its
                // ProcessStr must reach "1/3" together with the screen.
                var process = Created<MainPageRouteProcessViewModel>();

                // The list on its screen (the map has loaded the places): the route's name, time and progress, and every
                // point's row, with its name, and its state where it has figures and is no lucky box.
                var screen = App.Screen<RouteExploresGui>("ListView:RectTransform", "ListView/RouteName:Text", "ListView/PlayTime:Text",
                    "ListView/Process:Text", "ListView/Progress:Slider", "TableView:RectTransform",
                    "TableView/Content:RectTransform", "TableView/Content/Row:RectTransform", "TableView/Content/Row/Name:Text",
                    "TableView/Content/Row/Type:Text", "TableView/Content/Row/Complete:Toggle", "TableView/Content/Row/Figures/Figure:Image",
                    "BackBtn", "RouteDetailBtn", "CloseBtn");
                GameObject Part(string name) => App.Child(screen.gameObject, name);
                string Shown(string name) => Part(name).GetComponent<Text>().text;
                var view = Part("ListView").AddComponent<ExploreListView>();
                App.Wire(screen, "_view", view);
                foreach (var text in new[] { "RouteName", "PlayTime", "Process" })
                    App.Wire(view, "_" + text + "Input", Part(text).GetComponent<Text>());
                App.Wire(view, "_slider", Part("Progress").GetComponent<Slider>());
                // The table view scrolls its Content; 700 in height gives the table room for all 7
                // rows of route 1.
                Part("TableView").AddComponent<ScrollRect>().content = Part("Content").GetComponent<RectTransform>();
                Part("TableView").AddComponent<TableView>();
                Part("TableView").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 700);
                var row = Part("Row").AddComponent<ExploreItemView>();
                foreach (var (field, part) in new[] { ("_NameInput", "Name"), ("_exploreName", "Name"), ("_EventTypeInput", "Type") })
                    App.Wire(row, field, Part(part).GetComponent<Text>());
                App.Wire(row, "_complete", Part("Complete").GetComponent<Toggle>());
                App.Wire(row, "_figures", Part("Figures").AddComponent<ItemList>());
                // An empty pair of backgrounds; the rows are checked by name and completion only.
                App.Wire(row, "_eventBgs", new Texture2D[2]);
                // The template figure image, which each row's figure list copies for a figure the
                // point has.
                Part("Figure").AddComponent<ExploreFigureItem>().Icon = Part("Figure").GetComponent<Image>();
                GuiManager.Instance.Open<RouteExploresGui>();
                // GetAllItem returns the table's row objects, active or not; only active rows
                // stand for points.
                var rows = Part("TableView").GetComponent<TableView>().GetAllItem();
                // Waits until the screen and the view model both show 1/3 and all 7 of route 1's
                // points have a row.
                app.RunUntil(() => Shown("Process") == "1/3" && process.ProcessStr == "1/3" && rows.Count(r => r.activeSelf) == 7);

                Assert.Equal("日光岩寻踪", Shown("RouteName"));
                Assert.Equal("预计游玩120分钟", Shown("PlayTime"));
                // The slider takes the completed share of counting points: 1 of 3.
                Assert.Equal(1 / 3f, Part("Progress").GetComponent<Slider>().value);
                GameObject In(GameObject r, string name) => r.transform.Find(name).gameObject;
                // Ordered top to bottom by height. The Complete toggle is active only on the three
                // counting points, so the four lucky boxes read False.
                Assert.Equal(new[] { "日光岩的传说 True", "郑成功的战船 True", "鼓浪石的涛声 True", "幸运盒·琴园路 False", "幸运盒·升旗山 False",
                    "幸运盒·内厝澳 False", "幸运盒·观海园 False" }, rows.Where(r => r.activeSelf).OrderByDescending(r => r.transform.localPosition.y)
                    .Select(r => In(r, "Name").GetComponent<Text>().text + " " + In(r, "Complete").activeSelf));
                var shown = explores.Last().ExploreItems;
                // The items in drawing order, by explore id; point 3, the one completed, comes
                // first.
                Assert.Equal(new[] { 3, 2, 5, 6, 7, 8, 9 }, shown.Select(e => e.ExploreId));
                Assert.Equal(new[] { "文化驿站", "人物踪迹", "录音带", "幸运盒" }, shown.Take(4).Select(e => e.EventType));
                Assert.True(shown[0].IsComplete);
                Assert.Equal(new[] { 2 }, shown[0].FigureIds); // 日光岩种子, acquired at point 3
                Assert.Equal("日光岩寻踪", process.RouteName);

                // As the quiz completes a point: the route's progress and list refresh.
                Assert.True(app.Await(routes.SetRouteExploreComplete(2)));
                app.RunUntil(() => Shown("Process") == "2/3" && process.ProcessStr == "2/3");
                Assert.Equal(2 / 3f, process.ProcessValue);

                // The route's detail page, filled.
                var detail = DetailScreen();
                App.Tap(Part("RouteDetailBtn"));
                // Route 1's name in the detail view shows that the button opened route 1.
                app.RunUntil(() => App.Child(detail.gameObject, "PathName").GetComponent<Text>().text == "日光岩寻踪");
            }
        }

        [Fact]
        public void RouteDetailShowsTheRouteItsNewestCommentsAndRecommendsAndIsFavouredSharedAndChosen()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                // Collects main-page refreshes; choosing route 2 at the end should publish exactly
                // one.
                var refreshes = app.Events<MainPageRouteProcessRefresEvent>();
                var screen = DetailScreen();
                var share = ShareScreen();
                GameObject Part(string name) => App.Child(screen.gameObject, name);
                string Shown(string name) => Part(name).GetComponent<Text>().text;
                // The argument is the route id; route 1 has three seed comments.
                GuiManager.Instance.Open<RouteDetailGui>(1);
                var detail = Part("DetailView").GetComponent<RouteDetailView>();
                // Reads each comment shown under Comments as the user name, a full-width colon,
                // then the text.
                var comments = new Func<string[]>(() => Part("Comments").GetComponentsInChildren<CommentItemView>()
                    .Select(c => c.transform.Find("UserName").GetComponent<Text>().text + "：" + c.transform.Find("CommentText").GetComponent<Text>().text).ToArray());
                var places = App.Child(screen.gameObject, "RecommendTableView").GetComponent<TableView>();
                // The two newest of route 1's three seed comments, newest first; the detail page
                // shows only these.
                var newest = new[] { "游客：日光岩上风很大，记得带外套。", "测试员：战船那一站的问答有点难。" };
                // Waits for the name, the two comments and three active recommended places, all of
                // which come from the server.
                app.RunUntil(() => Shown("PathName") == "日光岩寻踪" && comments().SequenceEqual(newest) && places.GetAllItem().Count(p => p.activeSelf) == 3);

                // Here the time is the bare number of minutes; the explore list and route list
                // wrap it in a sentence.
                Assert.Equal("120", Shown("RecommendTime"));
                Assert.Equal("沿着郑成功的足迹登上日光岩。", Shown("Intro"));
                Assert.Equal(new[] { "日光岩顶", "郑成功纪念馆", "龙头山寨" },
                    places.GetAllItem().OrderByDescending(p => p.transform.localPosition.y).Select(p => p.transform.Find("PlaceName").GetComponent<Text>().text));
                Assert.Equal("0", Shown("LoveCnt"));

                // A first favour by a signed-in user raises the count from 0 to 1 and records the
                // user on the server under route 1.
                App.Tap(Part("LoveBtn"));
                app.RunUntil(() => Shown("LoveCnt") == "1");
                Assert.True(detail.RouteDetail.IsLove);
                Assert.Contains(VisitorId(app), app.Server.State.RouteLoves[1]);

                // The comment moved down keeps its writer's icon.
                Texture Icon(int i) => Part("Comments").GetComponentsInChildren<CommentItemView>()[i].transform.Find("UserIcon").GetComponent<Image>().sprite.texture;
                // The icon of the current newest comment, to be found one place lower after
                // posting.
                var icon = Icon(0);
                Part("InputField").GetComponent<InputField>().text = "走完全程两个小时。";
                App.Tap(Part("SendBtn"));
                // A posted comment goes on top, under the visitor's user name.
                app.RunUntil(() => comments()[0] == "游客：走完全程两个小时。");
                Assert.Equal("", Part("InputField").GetComponent<InputField>().text);
                Assert.Equal("游客：日光岩上风很大，记得带外套。", comments()[1]);
                // The same texture object, not just an equal one, confirms the existing row kept
                // its icon when moved down.
                Assert.Same(icon, Icon(1));
                // The server keeps comments in posting order, so the new one is last.
                Assert.Equal("走完全程两个小时。", app.Server.State.RouteComments.Last().Content);

                // Share opens the share screen with the route's picture; its panel shares it.
                App.Tap(Part("ShareBtn"));
                var panel = new Func<SharePanel>(() => share.GetComponentInChildren<SharePanel>());
                // Waits for the share screen to open and for its panel to hold the path of the
                // route's picture.
                app.RunUntil(() => share.IsOpened && panel() != null && panel().ImagePath != null);
                Assert.NotNull(App.Child(share.gameObject, "ShareImage").GetComponent<Image>().sprite);
                App.Tap(App.Child(panel().gameObject, "ShareWXBtn"));
                app.RunUntil(() => panel().GetComponentInChildren<ThirdShareGui>(true) != null);
                // OtherBack on the panel also closes the share screen.
                App.Tap(App.Child(panel().gameObject, "OtherBack"));
                Assert.False(share.IsOpened);

                // Opening route 2 reuses the same screen; waiting for its name ensures ChooseBtn
                // acts on route 2.
                GuiManager.Instance.Open<RouteDetailGui>(2);
                app.RunUntil(() => Shown("PathName") == "菽庄听琴");
                App.Tap(Part("ChooseBtn"));
                // One refresh for route 2, stored on the server for the visitor and in local
                // settings.
                app.RunUntil(() => refreshes.Count == 1);
                Assert.Equal(2, refreshes[0].RouteId);
                Assert.Equal(2, app.Server.State.MainRoutes[VisitorId(app)]);
                Assert.Equal(2, app.Resolve<SettingService>().MainRouteId);
                app.NoErrorLogged();
            }
        }

        [Fact]
        public void RouteCommentsComeAPageAtATimeNewestFirstAndAPostedOneGoesOnTopAndIsNotRepeatedByTheNextPage()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                var state = app.Server.State;
                // Twelve more comments on route 1, on top of its three seed comments: 15 in all,
                // "第11条" the newest.
                for (var i = 0; i < 12; i++)
                {
                    state.RouteComments.Add(new RouteCommentRecord { RouteId = 1, UserId = 1, UserName = "测试员", Content = "第" + i + "条", DateTime = DateTime.Now });
                }

                // Each RouteCommentEvent is one page delivered to the view model.
                var pages = app.Events<RouteCommentEvent>();
                var comments = Created<RouteCommentViewModel>();
                // As RouteCommentGui.Open asks for them, each time it opens.
                app.Publish(new RefreshRouteCommentEvent());
                app.RunUntil(() => pages.Count == 1);
                app.Publish(new RefreshRouteCommentEvent());
                // The second opening replaces the list instead of adding to it: 10 comments, not
                // 20, so a page holds 10.
                app.RunUntil(() => pages.Count == 2);
                Assert.Equal(10, comments.Comments.Count);
                Assert.Equal("第11条", comments.Comments[0].Content);

                var hints = app.Events<ShowHintCommand>();
                comments.Comment = "推荐傍晚来。";
                // Posting also delivers a page, the third event, with the new comment on top.
                comments.AddComment.OnNext(new AddCommentCommand { Sender = comments });
                app.RunUntil(() => pages.Count == 3);
                Assert.Equal("推荐傍晚来。", comments.Comments[0].Content);
                Assert.Equal("游客", comments.Comments[0].UserName);
                // Exactly one hint, the success message, so the post was accepted on its first
                // attempt.
                Assert.Equal("发送成功", hints.Single().Message);
                Assert.Equal(VisitorId(app), state.RouteComments.Last().UserId);

                // The next page starts after the comments shown, the new one counted: each comment once, newest first.
                comments.AddNewComments.OnNext(new AddNewCommentsCommand { Sender = comments });
                app.RunUntil(() => pages.Count == 4);
                // Records are appended oldest first, so reversing gives the newest-first order the
                // list must match.
                var all = state.RouteComments.Where(c => c.RouteId == 1).Reverse().Select(c => c.Content);
                Assert.Equal(all, comments.Comments.Select(c => c.Content));
                Assert.Equal(16, comments.Comments.Count);
                // The oldest is a seed comment, so all three seed comments are loaded.
                Assert.Equal("跟着郑成功走了一圈，值！", comments.Comments.Last().Content);
            }
        }

        [Fact]
        public void TheRouteListShowsEachRoutesProgressAndBrowsesAndTheNearestPointChoosesOnlyTheFirstMainRoute()
        {
            // The first app's data path, handed to the second app so it starts from the same
            // stored settings.
            string data;
            using (var app = new App())
            {
                app.SignIn(Visitor);
                app.StartMap();
                var levels = App.Map().Levels;
                // Level 1 of the map must show the places before the tab switch changes its
                // markers.
                app.RunUntil(() => Shows(levels[1], Places));
                // The explore tab; choosing a main route by the nearest point happens with it
                // showing.
                app.Publish(new SwitchTopEvent { topPlane = (int)PlaceType.Find });
                StandAt(app, 280, -215); // 5 m from route 2's stone tablet
                var items = app.Events<RefreshRouteItemsEvent>();
                // Created after the position is set; its first refresh should already name the
                // route chosen by the nearest point.
                var element = Created<RouteElementViewModel>();
                app.RunUntil(() => items.Count == 1);

                // The nearest point belongs to route 2, so route 2 becomes the main route and its
                // name heads the list.
                Assert.Equal("菽庄听琴", element.Name);
                app.RunUntil(() => Shows(levels[1], Route2));
                Assert.Equal(2, app.Resolve<SettingService>().MainRouteId);
                var routes = element.RouteItems;
                Assert.Equal(new[] { "日光岩寻踪", "菽庄听琴" }, routes.Select(r => r.Name));
                // IsChoose marks only the main route.
                Assert.Equal(new[] { false, true }, routes.Select(r => r.IsChoose));
                Assert.Equal(new[] { "0/3", "0/2" }, routes.Select(r => r.ProcessShow));
                // A route's browse count rises when it becomes the main route: route 2 here by the
                // nearest point, route 1 below by the list.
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

        /// <summary>The places that the map's second level shows as markers.</summary>
        private static readonly string[] Places = { "日光岩顶", "郑成功纪念馆", "龙头山寨", "菽庄花园", "钢琴博物馆", "游客服务中心", "四十四桥的石碑" };

        /// <summary>The explore points of route 2 as the map names them.</summary>
        private static readonly string[] Route2 = { "幸运问答", "钢琴之岛", "四十四桥的石碑", "幸运盒·港仔后", "幸运盒·百鸟园", "幸运盒·补山园", "幸运盒·听涛轩" };

        /// <summary>Whether the markers of a level of the map show these names and no others (a group's marker shows
        /// its count instead).</summary>
        private static bool Shows(ItemList level, params string[] names)
        {
            // Each marker of the level has a Name child; only names active in the hierarchy count,
            // so a group's marker, showing its count, adds nothing.
            var shown = level.transform.Cast<Transform>().Select(t => App.Child(t.gameObject, "Name"))
                .Where(name => name.activeInHierarchy).Select(name => name.GetComponent<Text>().text);
            // Both sides are sorted by ordinal order, so marker order does not matter but
            // duplicates do: two markers of one name never match one name given.
            return shown.OrderBy(n => n, StringComparer.Ordinal).SequenceEqual(names.OrderBy(n => n, StringComparer.Ordinal));
        }

        [Fact]
        public void TheSelectedRouteBringsItsExplorePointsOnTheMap()
        {
            using (var app = new App())
            {
                // StartMap returns the explore holder whose mExploreDto is checked after the route
                // change.
                var explores = app.StartMap();
                var (map, levels) = App.Map();
                // Set up, the map shows the places, its scroll area at the scale of this screen, of the design's ratio.
                app.RunUntil(() => Shows(levels[1], Places));
                // The last argument is the precision: the scale must be 1 to two decimal places.
                Assert.Equal(1f, App.Child(map.gameObject, "mapScrollRect").transform.localScale.x, 2);
                // The explore tab of the map's header: the main route's points and those of every route (point 1).
                app.Publish(new SwitchTopEvent { topPlane = (int)PlaceType.Find });
                var lucky = new[] { "幸运盒·琴园路", "幸运盒·升旗山", "幸运盒·内厝澳", "幸运盒·观海园" };
                // On the explore tab level 1 shows the four lucky boxes, a quiz point and route
                // 1's three points.
                app.RunUntil(() => Shows(levels[1], lucky.Concat(new[] { "幸运问答", "郑成功的战船", "日光岩的传说", "鼓浪石的涛声" }).ToArray()));
                // On the first level points 2 and 3 are one marker, of their group.
                Assert.True(Shows(levels[0], lucky.Concat(new[] { "幸运问答", "鼓浪石的涛声" }).ToArray()));

                // The route list: RouteItemView asks to change to route 2, with its picture name; the user confirms.
                App.Screen<RouteListGui>("RouteListBtn", "RouteListArrow", "Bg", "Content:RectTransform", "TableView",
                    "ChangeRouteView", "CancleBtn", "SureBtn");
                // The list screen is opened before the event so its change view and SureBtn exist
                // to confirm the change.
                var list = GuiManager.Instance.Open<RouteListGui>().gameObject;
                app.Publish(new OpenChangeMainRouteViewEvent { RouteId = 2, RouteName = "Route2" });
                App.Tap(App.Child(list, "SureBtn"));

                // After the change both levels show route 2's seven points.
                app.RunUntil(() => Shows(levels[0], Route2) && Shows(levels[1], Route2));
                // Route 2's explore ids, in order: point 1, shown under every route, point 4, then
                // 10 to 14.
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
                // Without sign-in and with no route stored yet, the main route is 1.
                Assert.Equal(1, app.Await(routes.GetMainpageRouteId()));

                // The detail page's choice needs sign-in: nothing changes.
                var refreshes = app.Events<MainPageRouteProcessRefresEvent>();
                var detail = Created<RouteDetailViewModel>();
                detail.PathId = 2;
                // The detail page's choice is refused without a signed-in user.
                detail.ChooseRoute.OnNext(new ChooseRouteCommand { Sender = detail });
                // The condition never holds, so frames run for the full 0.5 to give any refresh
                // the time to appear.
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
                // The server has no route for the user, so the one stored on the device, 2, is
                // returned.
                Assert.Equal(2, app.Await(routes.GetMainpageRouteId()));
                Assert.Empty(app.Server.State.MainRoutes);
                // The main page's sign-in event sends the device's choice to the server.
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
                // Without sign-in the favour is refused: the count stays unset and the server
                // records none for route 1.
                detail.SetLove.OnNext(new SetLoveCommand { Sender = detail });
                Host.RunUntil(() => false, 0.5);
                Assert.Null(detail.LoveCnt);
                Assert.False(app.Server.State.RouteLoves.ContainsKey(1));

                app.SignIn(Visitor);
                detail.SetLove.OnNext(new SetLoveCommand { Sender = detail });
                app.RunUntil(() => detail.LoveCnt == "1");
                Assert.True(detail.IsLove);
                // A second favour by the same user takes it back, from 1 to 0.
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
                // 31 more comments on top of route 1's three seed comments: 34 in all.
                for (var i = 0; i < 31; i++)
                {
                    state.RouteComments.Add(new RouteCommentRecord { RouteId = 1, UserId = 1, UserName = "测试员", Content = "第" + i + "条", DateTime = DateTime.Now });
                }

                var pages = app.Events<RouteCommentEvent>();
                var comments = Created<RouteCommentViewModel>();
                app.Publish(new RefreshRouteCommentEvent());
                app.RunUntil(() => pages.Count == 1);
                // Pages of 10 give 10, 20, 30 and then 34, so four events load them all.
                for (var page = 2; page <= 4; page++)
                {
                    comments.AddNewComments.OnNext(new AddNewCommentsCommand { Sender = comments });
                    app.RunUntil(() => pages.Count == page);
                }

                var all = state.RouteComments.Where(c => c.RouteId == 1).Reverse().Select(c => c.Content);
                Assert.Equal(all, comments.Comments.Select(c => c.Content));
                // A fifth request, past the end, publishes no page and adds nothing.
                comments.AddNewComments.OnNext(new AddNewCommentsCommand { Sender = comments });
                Host.RunUntil(() => false, 0.5);
                Assert.Equal(4, pages.Count);
                Assert.Equal(34, comments.Comments.Count);

                var hints = app.Events<ShowHintCommand>();
                // An empty text, one of 101 characters and one of 100; each waits for its own hint
                // before the next.
                foreach (var text in new[] { "", new string('长', 101), new string('好', 100) })
                {
                    var count = hints.Count;
                    comments.Comment = text;
                    comments.AddComment.OnNext(new AddCommentCommand { Sender = comments });
                    app.RunUntil(() => hints.Count > count);
                }

                // The empty one is refused with a hint before any request. The 101-character one
                // fails with the network hint, so the server refuses it. The 100-character one is
                // accepted.
                Assert.Equal(new[] { "发送内容不能为空", "网络异常，请检查网络", "发送成功" }, hints.Select(h => h.Message));
                Assert.Equal(35, comments.Comments.Count);
                Assert.Equal(35, state.RouteComments.Count(c => c.RouteId == 1));
                // 35 = 34 + 1: only the 100-character comment was stored, so 100 is the longest
                // length accepted.
                Assert.Equal(100, state.RouteComments.Last().Content.Length);
            }
        }

        /// <summary>Metres east and north of the map's centre, 118.0665,24.4450; frames run until the map has it.</summary>
        private static void StandAt(App app, double east, double north)
        {
            // Moves the user's position; the map then moves its marker.
            App.StandAt(east, north);
            // The map uses 4.32 units per metre: standing at 280, −215 puts the user at 1209.6,
            // −928.8.
            var target = new Vector2((float)east, (float)north) * 4.32f;
            // Waits until the map's user position is within 5 map units of the target.
            app.RunUntil(() => Vector2.Distance(MapService.Instance.UserMapPos, target) < 5);
        }
    }
}
