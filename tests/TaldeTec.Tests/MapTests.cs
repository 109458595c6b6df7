/*
 * Runs the map feature against a seeded stub server through the App harness. It covers
 * GPS-to-pixel conversion and back, the user's position and whether it is inside the area, and
 * arrival and leaving events at places and explore points. It also covers the locate and
 * virtual-location commands, the bottom list of facilities and sights, the map pop-up panels, and
 * place comments and likes. Tests that need a hand-built screen get it from BottomList, PopUp or
 * OpenComments. Each test disposes its App in a using block, and the class's Dispose puts back the
 * GPS setting read when the test object was built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TaldeTec.SimpleClasses;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>
    /// The map and places against the seed of stubs/Server/data/places.json and routes.json: a map of 4096 pixels
    /// (4.32 a metre) centred on 118.0665,24.4450; the default GPS stands 30 m west and 40 m south of the centre.
    /// </summary>
    [Collection("Kernel")]
    public class MapTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this holds the GPS setting as that test
        /// found it.
        /// </summary>
        private readonly double[] _gps = HostSettings.Gps;

        public void Dispose()
        {
            // Puts the GPS setting back so a test that moved the user leaves the next test at the
            // default position.
            HostSettings.Gps = _gps;
        }

        /// <summary>
        /// Converts metres east and north to pixels at 4.32 a metre and allows one metre of error.
        /// For example, Near(-30, -40, p) expects p within 4.32 pixels of (-129.6, -172.8).
        /// </summary>
        private static void Near(float east, float north, Vector2 pixel)
        {
            // Within a metre: Input.location reports floats, whose longitude steps 0.77 m here.
            Assert.True(Vector2.Distance(new Vector2(east, north) * 4.32f, pixel) < 4.32f, pixel.ToString());
        }

        [Fact]
        public void MapHasItsLevelsPlacesGroupsAndTheMainRoutesPointsAndShowsTheUserInside()
        {
            using (var app = new App())
            {
                var map = app.StartMap();
                // The default GPS, 30 m west and 40 m south of the centre, gives about (-129.6,
                // -172.8) pixels.
                Near(-30, -40, map.UserMapPos);
                Assert.True(map.IsUserPosInArea());
                // The levels' proportions in order; level 1, of proportion 2, maps the same GPS to
                // twice level 0's pixels.
                Assert.Equal(new float[] { 1, 2, 4 }, map.mapDtos.Select(m => m.Proportion));

                var routes = app.Resolve<RouteService>();
                var routeId = app.Await(routes.GetMainpageRouteId());
                Assert.Equal("日光岩寻踪", app.Await(routes.GetRouteById(routeId)).Name);
                map.InitExploreDto(routeId);
                // The explore points are filled in later, so the app runs until all eight of the
                // route's points are there.
                app.RunUntil(() => map.mExploreDto.Count == 8);
                // Ids 1 to 9 without 4.
                Assert.Equal(new[] { 1, 2, 3, 5, 6, 7, 8, 9 }, map.mExploreDto.Select(e => e.Id));
                Assert.Equal(1, app.Await(routes.GetRouteExploreTogether()).Single().Id);

                var places = app.Resolve<PlaceService>();
                var all = app.Await(places.GetAllPlaces());
                Assert.Equal(14, all.Count);
                // PosInUnityMapUI is a position text; ToVector2 gives a nullable vector, read here
                // with Value. The first place lies 60 m east and 80 m north of the centre.
                Near(60, 80, all[0].PosInUnityMapUI.ToVector2().Value);
                var groups = app.Await(places.GetPlaceTogethers());
                Assert.Equal(new[] { "日光岩", "菽庄花园" }, groups.Select(g => g.Name));
                // Together holds a group's id as text, so the id is compared through ToString.
                Assert.Equal(3, all.Count(p => p.Together == groups[0].Id.ToString()));

                // The toilets' tab: a marker for each on the map, its icon shown.
                var level = App.Map().Levels[1];
                // Waits until the level holds more than one child, so that the markers have been
                // placed before the tab is switched.
                app.RunUntil(() => level.transform.childCount > 1);
                // The event carries the place type as an int.
                app.Publish(new SwitchTopEvent { topPlane = (int)PlaceType.Toilet });
                // Re-reads the level's children on each call: active markers whose Name text ends
                // with 公厕.
                GameObject[] Toilets() => level.transform.Cast<Transform>().Select(t => t.gameObject)
                    .Where(m => m.activeSelf && App.Child(m, "Name").GetComponent<Text>().text.EndsWith("公厕")).ToArray();
                app.RunUntil(() => Toilets().Length == 2);
                Assert.All(Toilets(), m => Assert.True(App.Child(m, "Complete").activeSelf));
            }
        }

        [Fact]
        public void GpsTurnsIntoPixelsThroughBothReferencePointsOfALevelAndBack()
        {
            using (var app = new App())
            {
                app.StartMap();
                var pos = UnityMapPosService.Instance;
                // The two reference points of level 0 are the map's corners, 2048 pixels either
                // way of the centre, written as "x,y" with no decimals. The north-west corner
                // gives -2048,2048, so pixel y grows northward.
                Assert.Equal("-2048,2048", pos.GetUnityMapPosByGps(0, "118.061825,24.449280"));
                Assert.Equal("2048,-2048", pos.GetUnityMapPosByGps(0, "118.071175,24.440720"));
                // Takes latitude before longitude, unlike the "longitude,latitude" text. Level 1,
                // of proportion 2, sends the south-east corner to 4096,-4096.
                Assert.True(Vector2.Distance(new Vector2(4096, -4096), pos.GetUnityMapPos(1, 24.44072, 118.071175)) < 0.01f);
                // The reverse conversion; x is longitude and y is latitude, checked to four
                // decimals.
                var gps = pos.GetLatitudeAndLongitude(0, new Vector2(-2048, 2048));
                Assert.Equal(118.061825, gps.x, 4);
                Assert.Equal(24.44928, gps.y, 4);
                // Text that is not a position gives an empty string.
                Assert.Equal("", pos.GetUnityMapPosByGps(0, "not a position"));
                // So does a level that does not exist; only three are listed.
                Assert.Equal("", pos.GetUnityMapPosByGps(9, "118.0665,24.445"));
            }
        }

        [Fact]
        public void APlaceWithin25AndAnExplorePointWithin50RaiseArrivalAndLeavingButNoPlainGradeZeroPlace()
        {
            using (var app = new App())
            {
                var map = app.StartMap();
                map.InitExploreDto(1);
                app.RunUntil(() => map.mExploreDto.Count == 8);
                var places = new List<string>();
                var explores = new List<string>();
                // Records each change as "left>now", with "-" standing for no place.
                map.OnStayPlaceChanged += (left, now) => places.Add((left == null ? "-" : left.Name) + ">" + (now == null ? "-" : now.Name));
                // Explore points are reported by id, and -1 stands for none.
                map.OnStayExploreChanged += (left, now) => explores.Add(left + ">" + now);

                App.StandAt(-90, 130); // 20 m from 郑成功纪念馆, 32 m from explore point 2
                app.RunUntil(() => places.Count == 1 && explores.Count == 1);
                // 27 m is past the 25 m of a place and 64 m past the 50 m of an explore point, so
                // both are left.
                App.StandAt(-90, 177); // 27 m and 64 m
                app.RunUntil(() => places.Count == 2 && explores.Count == 2);
                // A grade 0 place raises nothing, so the test waits on the position instead: -5 m
                // north is -21.6 pixels.
                App.StandAt(-10, -5); // 5 m from the visitor centre, of grade 0
                app.RunUntil(() => map.UserMapPos.y > -30 && map.UserMapPos.y < 0);
                // Unlike the visitor centre, the lucky box raises an arrival.
                App.StandAt(-195, -100); // 5 m from the lucky box, of grade 0 too
                app.RunUntil(() => places.Count == 3);

                // The visitor centre adds no entry, and leaving it for the lucky box records no
                // leaving either.
                Assert.Equal(new[] { "->郑成功纪念馆", "郑成功纪念馆>-", "->幸运宝藏" }, places);
                Assert.Equal(new[] { "-1>2", "2>-1" }, explores);
            }
        }

        [Fact]
        public void LocateRecentresInsideTheAreaAndOnlyHintsOutsideIt()
        {
            using (var app = new App())
            {
                var map = app.StartMap();
                // The view model is created through the uFrame kernel, so its commands are handled
                // by the controller as in the app.
                var mainpage = MVVMKernelExtensions.CreateViewModel<MainpageViewModel>();
                var locates = app.Events<ClickLocalizeEvent>();
                var arLocates = app.Events<PressLocalizeEvent>();
                var hints = app.Events<ShowHintCommand>();

                mainpage.Locate.OnNext(new LocateCommand { Sender = mainpage });
                mainpage.ARLocate.OnNext(new ARLocateCommand { Sender = mainpage });
                // Inside the area, each command publishes its own event once.
                Assert.Single(locates);
                Assert.Single(arLocates);

                // 1500 m east is 6480 pixels, beyond the map's 2048-pixel half-width.
                App.StandAt(1500, 0);
                app.RunUntil(() => map.UserMapPos.x > 4096);
                Assert.False(map.IsUserPosInArea());
                mainpage.Locate.OnNext(new LocateCommand { Sender = mainpage });
                mainpage.ARLocate.OnNext(new ARLocateCommand { Sender = mainpage });
                // Outside the area, no further locate events are published; each command shows a
                // hint instead.
                Assert.Single(locates);
                Assert.Single(arLocates);
                // One hint for each of the two commands.
                Assert.Equal(new[] { "当前不在景区内", "当前不在景区内" }, hints.Select(h => h.Message));
            }
        }

        [Fact]
        public void TheTestersVirtualLocationPutsTheUserOnTheChosenPointUntilLogout()
        {
            using (var app = new App())
            {
                var map = app.StartMap();
                app.SignIn("13200000000");
                Assert.Equal("13200000000", app.Resolve<UserService>().UserName);
                var mainpage = MVVMKernelExtensions.CreateViewModel<MainpageViewModel>();
                var virtualLocs = app.Events<ClickVirtualLocEvent>();
                mainpage.VirtualLoc.OnNext(new VirtualLocCommand { Sender = mainpage });
                Assert.Single(virtualLocs);

                // As MapControl answers it: the map point at the view's centre (here the top of Sunlight Rock)
                // becomes the offset from the device's reading.
                var chosen = new Vector2(60, 80) * 4.32f;
                var lbs = app.Resolve<LBSService>();
                var reading = new Vector2(Input.location.lastData.longitude, Input.location.lastData.latitude);
                // The offset is the target GPS minus the raw reading, so reading plus offset lands
                // on the chosen map point.
                lbs.Offset = UnityMapPosService.Instance.GetLatitudeAndLongitude(0, chosen) - reading;
                // The position is recomputed after the offset is set, so the user appears on the
                // chosen point without a new reading.
                map.UpdateLocation(-1, -1);
                Near(60, 80, map.UserMapPos);
                // The chosen point is the place at 60 m east and 80 m north, so the user arrives
                // there.
                app.RunUntil(() => map.ArrivePlaceDto != null);
                Assert.Equal("日光岩顶", map.ArrivePlaceDto.Name);

                app.Resolve<UserService>().Logout();
                // After logout the position falls back to the device reading, whose y (-172.8) is
                // below zero while the chosen point's was 345.6.
                app.RunUntil(() => map.UserMapPos.y < 0);
                Near(-30, -40, map.UserMapPos);
            }
        }

        /// <summary>The home screen, opened, with its bottom list as MainGui makes it from its prefab. Hands back the
        /// screen, the list and the rows of its plain list in view, top first.</summary>
        private static (GameObject, PPlaceBottomViewGui, Func<GameObject[]>) BottomList()
        {
            var main = App.Home().gameObject;
            GuiManager.Instance.Open<MainGui>();
            var gui = App.Child(main, "PPlaceBottomList").GetComponentInChildren<PPlaceBottomViewGui>();
            var shown = App.Child(gui.gameObject, "TableView").GetComponent<TableView>();
            // The rows are read fresh on each call. Inactive rows are left out, and rows are
            // ordered by local y, highest first, so index 0 is the top row.
            return (main, gui, () => shown.GetAllItem().Where(r => r.activeSelf).OrderByDescending(r => r.transform.localPosition.y).ToArray());
        }

        private static string RowText(GameObject row)
        {
            // The name and the distance texts joined by a space; the distance text carries the
            // distance in metres, a "|" and the address.
            return row.transform.Find("ScenicSpot").GetComponent<Text>().text + " " + row.transform.Find("distance").GetComponent<Text>().text;
        }

        [Fact]
        public void TheBottomListShowsAKindOfFacilityOrTheSightsNearestFirstAndATapGivesTheOneChosen()
        {
            using (var app = new App())
            {
                // 400 m east and 50 m north of the centre, where the second facility of each kind in the seed
                // (菽庄花园公厕, 三丘田码头) is the nearer. The metres are those the app cuts from the float GPS
                // reading, within a metre and a half of the exact ones (日光岩公厕 440.1 m, 鼓浪屿文化站 585.2 m).
                App.StandAt(400, 50);
                // The user stands there before the map starts, so the list's distances are
                // measured from that point.
                app.StartMap();
                var (main, list, rows) = BottomList();
                // Sized on this screen, of the design's ratio: the drag area 1206 of the design's units high, each list 1139.
                Assert.InRange(App.Child(main, "PPlaceBottomList").GetComponent<RectTransform>().rect.height, 1205, 1206);
                Assert.InRange(App.Child(list.gameObject, "TableView").GetComponent<RectTransform>().rect.height, 1139, 1140);
                // Shows the rows that follow a choice. It keeps the rows from before and runs the
                // app until the rows differ, so a choice must change what is shown.
                string[] Show(Action choose)
                {
                    var before = rows().Select(RowText).ToArray();
                    choose();
                    app.RunUntil(() => !rows().Select(RowText).SequenceEqual(before));
                    return rows().Select(RowText).ToArray();
                }
                // A tab of the header, by its label.
                Action Tab(string label) => () => App.Tap(main.GetComponentsInChildren<Text>().Single(t => t.text == label).gameObject);

                var facilities = app.Events<ClickPublicPlaceEvent>();
                // The guide tab lists the toilets, nearest first.
                Assert.Equal(new[] { "菽庄花园公厕 368米|菽庄花园东门", "日光岩公厕 439米|日光岩景区入口旁" }, Show(Tab("导览")));
                // A tap on the top row, 菽庄花园公厕, publishes its facility id, 2.
                App.Tap(rows()[0]);
                Assert.Equal(new[] { "三丘田码头 370米|三丘田", "日光岩入口 414米|晃岩路62号" }, Show(Tab("出入口")));
                // The second row here is 日光岩入口, facility 3.
                App.Tap(rows()[1]);
                Assert.Equal(new[] { "鼓浪屿文化站 584米|福建路" }, Show(Tab("文化店")));
                // The culture tab's row was not tapped, so only two ids appear.
                Assert.Equal(new[] { 2, 3 }, facilities.Select(f => f.PublicPlaceId));

                // The sights, which no tab asks the list for.
                var places = app.Events<ClickPlaceEvent>();
                // Twelve sights, ordered by distance from 280 m to 499 m.
                Assert.Equal(new[] { "幸运盒·百鸟园 280米", "幸运盒·内厝澳 282米", "四十四桥的石碑 295米", "龙头山寨 317米", "日光岩顶 341米",
                    "菽庄花园 380米", "钢琴博物馆 402米", "游客服务中心 414米", "幸运盒·补山园 416米", "幸运盒·港仔后 431米", "幸运盒·听涛轩 450米",
                    "郑成功纪念馆 499米" }, Show(() => list.SetRuleAsync(PlaceType.Location)));
                // Row 4 is 日光岩顶, place 1.
                App.Tap(rows()[4]);
                Assert.Equal(1, places.Single().PlaceId);
                // Tapping a sight publishes a place event and no facility event.
                Assert.Equal(2, facilities.Count);
            }
        }

        /// <summary>The map's pop-up as its prefab holds it, hidden once it has started: the panels of a place (Item1), of
        /// a facility (Item2, its name and distance), of a place of grade (Item3: a card with the two figures, two
        /// framed cards, its name and explore intro) and of a lucky box, each watching taps outside it, and the narration
        /// player; unexplored places are drawn with its DefaultGray.</summary>
        private static InstructionPop PopUp(App app)
        {
            // Builds the named hierarchy, each path optionally followed by the component to add
            // after the colon.
            var root = App.Screen("instructionPop", "Item1/Button", "Item2/Item2Name:Text", "Item2/Item2Intro:Text", "Item4",
                "Item3/Card:Image", "Item3/Card/Figure_1:Image", "Item3/Card/Figure_2:Image", "Item3/Card1:Image", "Item3/Card1/Frame1:Image",
                "Item3/Card2:Image", "Item3/Card2/Frame2:Image", "Item3/Item3Name:Text", "Item3/Item3Intro:Text", "Item3/Distance:Text",
                "Item3/Explored:Text", "Item3/Figures/Icon/Image:Image", "Item3/Figures/Icon/Name:Text", "Music");
            GameObject Part(string name) => App.Child(root, name);
            var pop = root.AddComponent<InstructionPop>();
            (pop.Item1, pop.Item2, pop.Item3, pop.Item4, pop.Image3Card_1) = (Part("Item1"), Part("Item2"), Part("Item3"), Part("Item4"), Part("Card1"));
            // Each panel gets its outside-tap watcher.
            foreach (var item in new[] { pop.Item1, pop.Item2, pop.Item3, pop.Item4 }) item.AddComponent<ETCheckClickTarget>();
            (pop.Item2Name, pop.Item2Introduction) = (Part("Item2Name").GetComponent<Text>(), Part("Item2Intro").GetComponent<Text>());
            (pop.Item3Name, pop.Item3Introduction) = (Part("Item3Name").GetComponent<Text>(), Part("Item3Intro").GetComponent<Text>());
            (pop.Figure_1, pop.Figure_2) = (Part("Figure_1").GetComponent<Image>(), Part("Figure_2").GetComponent<Image>());
            (pop.Item3Distance, pop.Item3Complete) = (Part("Distance").GetComponent<Text>(), Part("Explored").GetComponent<Text>());
            pop.figurList = Part("Figures").AddComponent<ItemList>();
            pop._musicPlayFrameGui = Part("Music").AddComponent<MusicPlayFrameGui>();
            pop.DefaultGray = new Material();
            root.SetActive(true);
            // Shown once so that the component starts; FigureService is set by then, and the test
            // waits for it.
            app.RunUntil(() => pop.FigureService != null);
            // Hidden again, as the map holds it until a place is chosen.
            root.SetActive(false);
            return pop;
        }

        /// <summary>A place's pop-up as MapControl opens it once the map has moved to the place.</summary>
        private static void Show(InstructionPop pop, PlaceDto place)
        {
            // The type is set before the pop-up is shown and the data after, in that order.
            pop.SetType(PlaceType.Place, false, place);
            pop.gameObject.SetActive(true);
            pop.SetData(place);
        }

        [Fact]
        public void APlacesPopUpLeadsToItsDetailAFacilitysAndAnExplorePointsShowTheirDistanceAndASinglePointItsNameAndRoute()
        {
            using (var app = new App())
            {
                app.StartMap();
                var places = app.Resolve<PlaceService>();
                var detail = App.Screen<PlaceDetailGui>("View/Content:RectTransform", "View/Content/Items/Carousel:RectTransform",
                    "View/Content/Items/Name:RectTransform", "View/Content/Items/Intro:RectTransform");
                GameObject Part(string name) => App.Child(detail.gameObject, name);
                var view = Part("View").AddComponent<PlaceDetailInfoView>();
                // The item goes into the view through App.Wire under the field name
                // _PDCarouselItem and is read back through PDCarouselItem.
                App.Wire(view, "_PDCarouselItem", Part("Carousel").AddComponent<PDCarouselItem>());
                view.PDCarouselItem.Carousel = Part("Carousel").AddComponent<Carousel>();
                App.Wire(view, "_PDNameItem", Part("Name").AddComponent<PDNameItem>());
                view.PDNameItem.NameText = Part("Name").AddComponent<Text>();
                App.Wire(view, "_PDIntroItem", Part("Intro").AddComponent<PDIntroItem>());
                view.PDIntroItem.IntroText = Part("Intro").AddComponent<Text>();

                // The pop-up of 郑成功纪念馆, of grade 2; its card opens the place's detail.
                var pop = PopUp(app);
                Show(pop, app.Await(places.GetPlacesByPlaceId(2)));
                Assert.Equal("郑成功纪念馆", pop.Item3Name.text);
                // A tap on the card hides the pop-up and opens the detail screen.
                App.Tap(App.Child(pop.gameObject, "Card"));
                Assert.False(pop.gameObject.activeSelf);
                Assert.True(detail.IsOpened);
                // The detail's texts are filled later, so the app runs until the name is in.
                app.RunUntil(() => view.PDNameItem.NameText.text == "郑成功纪念馆");
                Assert.Equal("纪念馆陈列郑成功收复台湾的史料与文物。", view.PDIntroItem.IntroText.text);
                // The carousel ends up with two children for this place.
                Assert.Equal(2, Part("Carousel").transform.childCount);

                // A facility's pop-up, 35 m from the user, and its detail.
                pop.SetType(PlaceType.Traffic);
                pop.gameObject.SetActive(true);
                pop.SetPublicPlaceData(app.Await(app.Resolve<PublicPlaceService>().GetPublicPlacesById(3)));
                // From the default position, 30 m west and 40 m south of the centre.
                Assert.Equal("日光岩入口 35米|晃岩路62号", pop.Item2Name.text + " " + pop.Item2Introduction.text);
                var facility = MVVMKernelExtensions.CreateViewModel<PublicPlaceDetailInfoViewModel>();
                facility.PublicPlaceId = 3;
                // Setting the id alone loads nothing; the IdChange command starts the load, and
                // Title is filled once it is done.
                facility.IdChange.OnNext(new IdChangeCommand { Sender = facility });
                app.RunUntil(() => facility.Title != null);
                Assert.Equal("日光岩入口 06:00-22:00 检票入口", facility.Title + " " + facility.TimeStr + " " + facility.TipStr);

                // An explore point's pop-up: its name, distance, state and figures.
                pop.SetType(PlaceType.Find);
                pop.gameObject.SetActive(true);
                pop.SetExploreItemData(app.Await(app.Resolve<RouteService>().GetExploreById(2)));
                // The figure list is filled later, so the test waits for its single figure.
                app.RunUntil(() => pop.figurList.Count == 1);
                // Name, the explored state (未探索 while unexplored) and the figure's name.
                Assert.Equal("郑成功的战船 未探索 郑成功", pop.Item3Name.text + " " + pop.Item3Complete.text + " " + App.Child(pop.gameObject, "Name").GetComponent<Text>().text);
                Assert.EndsWith("米", pop.Item3Distance.text);
                // Once explored, a tap on its figure opens it once, however often the pop-up showed it.
                app.SignIn("13800000001");
                // Completion is stored for the signed-in user, so the sign-in comes first.
                Assert.True(app.Await(app.Resolve<RouteService>().SetRouteExploreComplete(2)));
                var figures = app.Events<OpenFigureEvent>();
                // The same point is shown twice, so that a tap after repeated showings can be
                // checked to open the figure only once.
                for (var i = 0; i < 2; i++)
                {
                    pop.SetExploreItemData(app.Await(app.Resolve<RouteService>().GetExploreById(2)));
                    app.RunUntil(() => pop.figurList.Count == 1);
                }
                App.Tap(App.Child(pop.gameObject, "Icon"));
                // A single event, not one for each showing.
                Assert.Equal(2, figures.Single().ExploreId);

                // The single point screen: an explore point with its route, then a place; its button closes it.
                var point = App.Screen<OnlyPointInfoGui>("Name:Text", "Route:Text", "Btn");
                var shown = app.Events<MapOnlyEvent_Send>();
                string Texts() => App.Child(point.gameObject, "Name").GetComponent<Text>().text + "|" + App.Child(point.gameObject, "Route").GetComponent<Text>().text;
                // The arguments are type and id: type 1 with id 2 is explore point 2, which also
                // has a route.
                GuiManager.Instance.Open<OnlyPointInfoGui>(1, 2);
                app.RunUntil(() => shown.Count == 1);
                Assert.Equal("郑成功的战船|所在路线:日光岩寻踪", Texts());
                App.Tap(App.Child(point.gameObject, "Btn"));
                Assert.False(point.IsOpened);
                GuiManager.Instance.Open<OnlyPointInfoGui>(2, 4);
                // Three events: the first open, its close, and the second open.
                app.RunUntil(() => shown.Count == 3);
                // A place has no route, so that text stays empty.
                Assert.Equal("菽庄花园|", Texts());
                // Closing sends the same type and id with Open false.
                Assert.Equal(new[] { "1 2 True", "1 2 False", "2 4 True" }, shown.Select(e => e.Type + " " + e.TypeId + " " + e.Open));
            }
        }

        [Fact]
        public void APopUpsFigureOpensOnlyForASignedInUserAtAnExploredPlaceAndItsCardIsGreyUntilThen()
        {
            using (var app = new App())
            {
                app.StartMap();
                app.SignIn("13800000001");
                var places = app.Resolve<PlaceService>();
                var pop = PopUp(app);
                var figures = app.Events<OpenFigureEvent>();
                Show(pop, app.Await(places.GetPlacesByPlaceId(3)));
                // Place 3 is not yet explored, so its card is drawn with the grey material.
                Assert.Same(pop.DefaultGray, App.Child(pop.gameObject, "Card").GetComponent<Image>().material);
                App.Tap(pop.Figure_1.gameObject);
                // Before the place is explored, a tap on a figure only shows this toast and
                // publishes nothing.
                Assert.Equal("靠近探索后可得", app.Toasted);

                // Marked complete for the signed-in user.
                Assert.True(app.Await(places.SetComplete(PointStateType.Place, 3)).Success);
                Show(pop, app.Await(places.GetPlacesByPlaceId(3)));
                Assert.NotSame(pop.DefaultGray, App.Child(pop.gameObject, "Card").GetComponent<Image>().material);
                App.Tap(pop.Figure_1.gameObject);
                // The place's id goes in as ExploreId, with the first figure's id.
                Assert.Equal("3 1", figures.Single().ExploreId + " " + figures.Single().FigureId);

                app.Resolve<UserService>().Logout();
                App.Tap(pop.Figure_2.gameObject);
                // After logout a tap on the other figure publishes nothing more.
                Assert.Single(figures);
            }
        }

        /// <summary>The comments view of a place as its screen holds it.</summary>
        private static PlaceCommentsInfoViewModel OpenComments(App app, int placeId)
        {
            var view = new GameObject("PlaceComments").AddComponent<PlaceCommentsInfoView>();
            // Setting the place id starts the loading.
            view._PlaceId = placeId;
            // Waits for the like count as well as the view model, so callers see both the comments
            // and the count.
            app.RunUntil(() => view.PlaceCommentsInfo != null && view.PlaceCommentsInfo.LikeCount != null);
            return view.PlaceCommentsInfo;
        }

        [Fact]
        public void APlacesCommentsAreListedNewestFirstAndOnePostedAndLikedWithTheCount()
        {
            using (var app = new App())
            {
                app.SignIn("13800000001");
                var comments = OpenComments(app, 1);
                // Newest first.
                Assert.Equal(new[] { "台阶有点陡，慢慢爬。", "岩顶看日出很美！" }, comments.Comments.Select(c => c.Content));
                Assert.Equal("0", comments.LikeCount);
                Assert.False(comments.IsLike);

                var hints = app.Events<ShowHintCommand>();
                comments.Comment = "傍晚的光线最好";
                comments.SendPlaceComment.OnNext(new SendPlaceCommentCommand { Sender = comments });
                app.RunUntil(() => comments.Comments.Count == 3);
                // The new comment goes to the top, under the name 游客.
                Assert.Equal("游客: 傍晚的光线最好", comments.Comments[0].UserName + ": " + comments.Comments[0].Content);
                // Sending clears the input.
                Assert.Equal("", comments.Comment);
                Assert.Equal("发送成功", hints.Single().Message);
                // The stub server stores it under the signed-in user's id, 2, and the place's id.
                Assert.Contains(app.Server.State.Comments, c => c.UserId == 2 && c.TypeId == 1 && c.Content == "傍晚的光线最好");

                // A like raises the count shown from 0 to 1 and marks IsLike.
                comments.LikeBtn.OnNext(new LikeBtnCommand { Sender = comments });
                app.RunUntil(() => comments.LikeCount == "1");
                Assert.True(comments.IsLike);
            }
        }

        [Fact]
        public void AnEmptyOrOverlongCommentIsRefusedAndASecondLikeTakesTheFirstBack()
        {
            using (var app = new App())
            {
                var places = app.Resolve<PlaceService>();
                var comments = OpenComments(app, 4);
                // A like without a signed-in user is refused.
                Assert.False(app.Await(places.SetLike(PointStateType.Commnents, 4)));

                app.SignIn("13800000001");
                var hints = app.Events<ShowHintCommand>();
                comments.Comment = " ";
                // A blank comment is refused with the empty-content hint.
                comments.SendPlaceComment.OnNext(new SendPlaceCommentCommand { Sender = comments });
                comments.Comment = new string('好', 130);
                // The view model cuts 130 characters to 100 and gives the length hint.
                Assert.Equal(100, comments.Comment.Length);
                Assert.Equal(new[] { "发送内容不能为空", "评论字数最多100个字" }, hints.Select(h => h.Message));
                var overlong = new TaldeTecApi.DTO.CommentDto { CommentType = CommentType.Place, TypeId = 4, Content = new string('好', 101) };
                // The service refuses 101 characters with null, so the server keeps only the
                // seed's single comment on place 4.
                Assert.Null(app.Await(places.SetPlaceComment(overlong)));
                Assert.Single(app.Server.State.Comments, c => c.TypeId == 4);

                comments.LikeBtn.OnNext(new LikeBtnCommand { Sender = comments });
                app.RunUntil(() => comments.LikeCount == "1");
                // A second like takes the first back, so the count returns to 0 and IsLike to
                // false.
                comments.LikeBtn.OnNext(new LikeBtnCommand { Sender = comments });
                app.RunUntil(() => comments.LikeCount == "0");
                Assert.False(comments.IsLike);
                Assert.Equal(0, app.Server.State.LikeCount(4, 4));
            }
        }
    }
}
