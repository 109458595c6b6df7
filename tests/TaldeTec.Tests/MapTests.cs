using System;
using System.Collections.Generic;
using System.Linq;
using TaldeTec.SimpleClasses;
using FensaBex.Common;
using FensaBex.TaldeTec;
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
        private readonly double[] _gps = HostSettings.Gps;

        public void Dispose()
        {
            HostSettings.Gps = _gps;
        }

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
                Near(-30, -40, map.UserMapPos);
                Assert.True(map.IsUserPosInArea());
                Assert.Equal(new float[] { 1, 2, 4 }, map.mapDtos.Select(m => m.Proportion));

                var routes = app.Resolve<RouteService>();
                var routeId = app.Await(routes.GetMainpageRouteId());
                Assert.Equal("日光岩寻踪", app.Await(routes.GetRouteById(routeId)).Name);
                map.InitExploreDto(routeId);
                app.RunUntil(() => map.mExploreDto.Count == 8);
                Assert.Equal(new[] { 1, 2, 3, 5, 6, 7, 8, 9 }, map.mExploreDto.Select(e => e.Id));
                Assert.Equal(1, app.Await(routes.GetRouteExploreTogether()).Single().Id);

                var places = app.Resolve<PlaceService>();
                var all = app.Await(places.GetAllPlaces());
                Assert.Equal(7, all.Count);
                Near(60, 80, all[0].PosInUnityMapUI.ToVector2().Value);
                var groups = app.Await(places.GetPlaceTogethers());
                Assert.Equal(new[] { "日光岩", "菽庄花园" }, groups.Select(g => g.Name));
                Assert.Equal(3, all.Count(p => p.Together == groups[0].Id.ToString()));
            }
        }

        [Fact]
        public void GpsTurnsIntoPixelsThroughBothReferencePointsOfALevelAndBack()
        {
            using (var app = new App())
            {
                app.StartMap();
                var pos = UnityMapPosService.Instance;
                Assert.Equal("-2048,2048", pos.GetUnityMapPosByGps(0, "118.061825,24.449280"));
                Assert.Equal("2048,-2048", pos.GetUnityMapPosByGps(0, "118.071175,24.440720"));
                Assert.True(Vector2.Distance(new Vector2(4096, -4096), pos.GetUnityMapPos(1, 24.44072, 118.071175)) < 0.01f);
                var gps = pos.GetLatitudeAndLongitude(0, new Vector2(-2048, 2048));
                Assert.Equal(118.061825, gps.x, 4);
                Assert.Equal(24.44928, gps.y, 4);
                Assert.Equal("", pos.GetUnityMapPosByGps(0, "not a position"));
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
                map.OnStayPlaceChanged += (left, now) => places.Add((left == null ? "-" : left.Name) + ">" + (now == null ? "-" : now.Name));
                map.OnStayExploreChanged += (left, now) => explores.Add(left + ">" + now);

                App.StandAt(-90, 130); // 20 m from 郑成功纪念馆, 32 m from explore point 2
                app.RunUntil(() => places.Count == 1 && explores.Count == 1);
                App.StandAt(-90, 177); // 27 m and 64 m
                app.RunUntil(() => places.Count == 2 && explores.Count == 2);
                App.StandAt(-10, -5); // 5 m from the visitor centre, of grade 0
                app.RunUntil(() => map.UserMapPos.y > -30 && map.UserMapPos.y < 0);
                App.StandAt(-195, -100); // 5 m from the lucky box, of grade 0 too
                app.RunUntil(() => places.Count == 3);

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
                var mainpage = MVVMKernelExtensions.CreateViewModel<MainpageViewModel>();
                var locates = app.Events<ClickLocalizeEvent>();
                var arLocates = app.Events<PressLocalizeEvent>();
                var hints = app.Events<ShowHintCommand>();

                mainpage.Locate.OnNext(new LocateCommand { Sender = mainpage });
                mainpage.ARLocate.OnNext(new ARLocateCommand { Sender = mainpage });
                Assert.Single(locates);
                Assert.Single(arLocates);

                App.StandAt(1500, 0);
                app.RunUntil(() => map.UserMapPos.x > 4096);
                Assert.False(map.IsUserPosInArea());
                mainpage.Locate.OnNext(new LocateCommand { Sender = mainpage });
                mainpage.ARLocate.OnNext(new ARLocateCommand { Sender = mainpage });
                Assert.Single(locates);
                Assert.Single(arLocates);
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
                lbs.Offset = UnityMapPosService.Instance.GetLatitudeAndLongitude(0, chosen) - reading;
                map.UpdateLocation(-1, -1);
                Near(60, 80, map.UserMapPos);
                app.RunUntil(() => map.ArrivePlaceDto != null);
                Assert.Equal("日光岩顶", map.ArrivePlaceDto.Name);

                app.Resolve<UserService>().Logout();
                app.RunUntil(() => map.UserMapPos.y < 0);
                Near(-30, -40, map.UserMapPos);
            }
        }

        /// <summary>The map's bottom list as MainGui makes and inits it: the tabs, the underline and the two lists
        /// (a scroll view whose content holds the row template with its name and distance), of which SetRuleAsync
        /// shows the plain one for a single kind of place. Hands back the rows of that list in view, top first.</summary>
        private static (PPlaceBottomViewGui, Func<GameObject[]>) BottomList()
        {
            // The scene's canvas, as the list's height is measured on it.
            new GameObject("Canvas").AddComponent<RectTransform>();
            ScreenUtils.Init();
            var parts = new[] { "HadRule", "Rule", "Trafficline", "btns/Tab", "DropdownBtn" };
            var lists = new[] { "TableViewHadRule", "TableView" };
            var panel = App.Ui("PPlaceBottomView", parts.Concat(lists.SelectMany(l => new[] { l + "/Content/Row/ScenicSpot", l + "/Content/Row/distance" })).ToArray());
            App.Child(panel, "btns").AddComponent<ItemList>();
            App.Child(panel, "Tab").AddComponent<Text>();
            App.Child(panel, "DropdownBtn").AddComponent<UIOnClick>();
            foreach (var list in lists.Select(l => App.Child(panel, l)))
            {
                list.AddComponent<RectTransform>();
                var content = list.transform.Find("Content").gameObject.AddComponent<RectTransform>();
                var row = content.Find("Row").gameObject;
                row.AddComponent<RectTransform>();
                row.transform.Find("ScenicSpot").gameObject.AddComponent<Text>();
                row.transform.Find("distance").gameObject.AddComponent<Text>();
                list.AddComponent<ScrollRect>().content = content;
                list.AddComponent<TableView>();
            }
            panel.SetActive(true);
            var gui = panel.AddComponent<PPlaceBottomViewGui>();
            gui.Init();
            var shown = App.Child(panel, "TableView").GetComponent<TableView>();
            return (gui, () => shown.GetAllItem().Where(r => r.activeSelf).OrderByDescending(r => r.transform.localPosition.y).ToArray());
        }

        private static string RowText(GameObject row)
        {
            return row.transform.Find("ScenicSpot").GetComponent<Text>().text + " " + row.transform.Find("distance").GetComponent<Text>().text;
        }

        [Fact]
        public void TheBottomListShowsAKindOfFacilityOrTheSightsNearestFirstAndATapGivesTheOneChosen()
        {
            using (var app = new App())
            {
                // 400 m east and 50 m north of the centre, where the second facility of each kind in the seed
                // (菽庄花园公厕, 三丘田码头) is the nearer. The metres are those the app cuts from the float GPS
                // reading, within a metre and a half of the plan's (日光岩公厕 440.1 m, 鼓浪屿文化站 585.2 m).
                App.StandAt(400, 50);
                app.StartMap();
                var (list, rows) = BottomList();
                string[] Show(PlaceType type)
                {
                    var before = rows().Select(RowText).ToArray();
                    list.SetRuleAsync(type);
                    app.RunUntil(() => !rows().Select(RowText).SequenceEqual(before));
                    return rows().Select(RowText).ToArray();
                }

                var facilities = app.Events<ClickPublicPlaceEvent>();
                Assert.Equal(new[] { "菽庄花园公厕 368米|菽庄花园东门", "日光岩公厕 439米|日光岩景区入口旁" }, Show(PlaceType.Toilet));
                App.Tap(rows()[0]);
                Assert.Equal(new[] { "三丘田码头 370米|三丘田", "日光岩入口 414米|晃岩路62号" }, Show(PlaceType.Traffic));
                App.Tap(rows()[1]);
                Assert.Equal(new[] { "鼓浪屿文化站 584米|福建路" }, Show(PlaceType.CulturalCenter));
                Assert.Equal(new[] { 2, 3 }, facilities.Select(f => f.PublicPlaceId));

                var places = app.Events<ClickPlaceEvent>();
                Assert.Equal(new[] { "龙头山寨 317米", "日光岩顶 341米", "菽庄花园 380米", "钢琴博物馆 402米", "游客服务中心 414米", "郑成功纪念馆 499米", "幸运宝藏 618米" },
                    Show(PlaceType.Location));
                App.Tap(rows()[1]);
                Assert.Equal(1, places.Single().PlaceId);
                Assert.Equal(2, facilities.Count);
            }
        }

        [Fact]
        public void PlaceAndPublicPlaceDetailsAndASinglePointShowTheirData()
        {
            using (var app = new App())
            {
                var places = app.Resolve<PlaceService>();
                var routes = app.Resolve<RouteService>();

                // The marker pop-up of explore point 2 leads to its place's detail, which the view loads so.
                var placeId = app.Await(places.GetPlaceExploreByExploreId(2)).PlaceId;
                var place = app.Await(places.GetPlacesByPlaceId(placeId, false));
                Assert.Equal("郑成功纪念馆", place.Name);
                Assert.StartsWith("纪念馆陈列", place.Introduction);
                Assert.Equal("place2_1.png,place2_2.png", place.ImageName);

                var facility = MVVMKernelExtensions.CreateViewModel<PublicPlaceDetailInfoViewModel>();
                facility.PublicPlaceId = 3;
                facility.IdChange.OnNext(new IdChangeCommand { Sender = facility });
                app.RunUntil(() => facility.Title != null);
                Assert.Equal("日光岩入口 06:00-22:00 检票入口", facility.Title + " " + facility.TimeStr + " " + facility.TipStr);
                Assert.Equal("日光岩入口，检票入口", facility.Intro);

                // The single point screen: an explore point with its route, or a place.
                Assert.Equal("郑成功的战船", app.Await(routes.GetExploreById(2)).Name);
                Assert.Equal("日光岩寻踪", app.Await(routes.GetRouteById(app.Await(routes.GetRouteIdByExploreId(2)))).Name);
                Assert.Equal("菽庄花园", app.Await(places.GetPlacesById(4)).Name);
            }
        }

        /// <summary>The comments view of a place as its screen holds it.</summary>
        private static PlaceCommentsInfoViewModel OpenComments(App app, int placeId)
        {
            var view = new GameObject("PlaceComments").AddComponent<PlaceCommentsInfoView>();
            view._PlaceId = placeId;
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
                Assert.Equal(new[] { "台阶有点陡，慢慢爬。", "岩顶看日出很美！" }, comments.Comments.Select(c => c.Content));
                Assert.Equal("0", comments.LikeCount);
                Assert.False(comments.IsLike);

                var hints = app.Events<ShowHintCommand>();
                comments.Comment = "傍晚的光线最好";
                comments.SendPlaceComment.OnNext(new SendPlaceCommentCommand { Sender = comments });
                app.RunUntil(() => comments.Comments.Count == 3);
                Assert.Equal("游客: 傍晚的光线最好", comments.Comments[0].UserName + ": " + comments.Comments[0].Content);
                Assert.Equal("", comments.Comment);
                Assert.Equal("发送成功", hints.Single().Message);
                Assert.Contains(app.Server.State.Comments, c => c.UserId == 2 && c.TypeId == 1 && c.Content == "傍晚的光线最好");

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
                Assert.False(app.Await(places.SetLike(PointStateType.Commnents, 4)));

                app.SignIn("13800000001");
                var hints = app.Events<ShowHintCommand>();
                comments.Comment = " ";
                comments.SendPlaceComment.OnNext(new SendPlaceCommentCommand { Sender = comments });
                comments.Comment = new string('好', 130);
                Assert.Equal(100, comments.Comment.Length);
                Assert.Equal(new[] { "发送内容不能为空", "评论字数最多100个字" }, hints.Select(h => h.Message));
                var overlong = new TaldeTecApi.DTO.CommentDto { CommentType = CommentType.Place, TypeId = 4, Content = new string('好', 101) };
                Assert.Null(app.Await(places.SetPlaceComment(overlong)));
                Assert.Single(app.Server.State.Comments, c => c.TypeId == 4);

                comments.LikeBtn.OnNext(new LikeBtnCommand { Sender = comments });
                app.RunUntil(() => comments.LikeCount == "1");
                comments.LikeBtn.OnNext(new LikeBtnCommand { Sender = comments });
                app.RunUntil(() => comments.LikeCount == "0");
                Assert.False(comments.IsLike);
                Assert.Equal(0, app.Server.State.LikeCount(4, 4));
            }
        }
    }
}
