/*
 * Drives the scenic-area features end to end through the App harness. Each test builds an App in a
 * using block and sometimes signs in. It then creates view models or wires screen objects by hand,
 * and publishes events or fires commands. RunUntil spins the harness until a recorded event count
 * or a bound property reaches the awaited value, and only then does the test assert. Event
 * recorders from app.Events are made before the view model or screen that raises the events, so
 * the first refresh is counted. Every expectation is written against the server's seed data.
 */
using System.Linq;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec.SimpleClasses;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TaldeTec.Tests
{
    [Collection("Kernel")]
    public class ScenicAreaTests
    {
        /// <summary>The seed's notes: three on the area and the three place comments of the place seed.</summary>
        const int SeedNotes = 6;

        /// <summary>
        /// The notes wall: the count text and first page, the newest note first, a posted note
        /// leading the list and counted once, paging that does not repeat it, and a like.
        /// </summary>
        [Fact]
        public void NotesShowTheCountAPageWithIconsThenANewNoteFirstCountedAndNotRepeatedByMoreAndItsLike()
        {
            using (var app = new App())
            {
                // Signed in before anything else, because a note posted while signed out is not
                // stored (see AnEmptyNoteOrOneLeftSignedOutIsNotPosted).
                app.SignIn("13800000001");
                // Made before the view model so that the refresh following its creation is the
                // first one recorded.
                var refreshed = app.Events<RefreshScenicNoteEvent>();
                var notes = MVVMKernelExtensions.CreateViewModel<ScenicNoteViewModel>();
                app.RunUntil(() => refreshed.Count == 1);
                // The count text is the number followed by "条便签", so the seed gives "6条便签".
                Assert.Equal(SeedNotes + "条便签", notes.Note);
                Assert.Equal(SeedNotes, notes.ScenicNoteItems.Count);
                // Index 0 holds the newest note. In the seed that is a place comment, so it
                // carries a place label.
                var newest = notes.ScenicNoteItems[0];
                Assert.True(newest.IsPlace);
                Assert.Equal("菽庄花园", newest.PlaceLable);
                Assert.All(notes.ScenicNoteItems, n => Assert.NotNull(n.Icon));

                app.Publish(new AddScenicNoteEvent { Content = "日落时分最美" });
                app.RunUntil(() => refreshed.Count == 2);
                // The refresh after a post is flagged IsAddNew, which tells it apart from a page
                // load.
                Assert.True(refreshed[1].IsAddNew);
                var mine = notes.ScenicNoteItems[0];
                // A fresh note shows its content, the name "游客" and the time "刚刚", compared at
                // once as a value tuple.
                Assert.Equal(("日落时分最美", "游客", "刚刚"), (mine.Content, mine.Name, mine.Time));
                // Evaluated left to right, so 6 + 1 is added before the concatenation, giving
                // "7条便签".
                Assert.Equal(SeedNotes + 1 + "条便签", notes.Note);
                // More, as the wall's button asks for it: the next page starts after the notes shown, the new one counted.
                app.Publish(new RefreshScenicNoteViewEvent { ScenicId = 1 });
                app.RunUntil(() => refreshed.Count == 3);
                // Still 7 items: the next page starts after all seven shown, so nothing is
                // appended and the new note is not listed twice.
                Assert.Equal(SeedNotes + 1, notes.ScenicNoteItems.Count);

                // The item passes itself as Sender, so the like applies to that note.
                mine.Like.OnNext(new LikeCommand { Sender = mine });
                app.RunUntil(() => mine.LoveCount == "1");
                Assert.True(mine.IsLove);
            }
        }

        /// <summary>
        /// The overview: the area's details, the atlas covers, popular places a page at a time, and
        /// a like that toggles.
        /// </summary>
        [Fact]
        public void OverviewShowsTheAreaTheAtlasCoversAndPopularPlacesPageByPageAndTheLike()
        {
            using (var app = new App())
            {
                var populars = app.Events<RereshPopularPlacesEvent>();
                var shot = MVVMKernelExtensions.CreateViewModel<AFullingShotViewModel>();
                app.RunUntil(() => populars.Count == 1);
                // The scenic name, the opening hours and the audio file name are compared together
                // as a tuple.
                Assert.Equal(("日光岩", "07:10-19:00", "scenic_intro.mp3"), (shot.ScenicName, shot.OpenTime, shot.Audio));
                // The overview's note text is the seed count followed by "条便签，承载鼓浪屿故事".
                Assert.Equal(SeedNotes + "条便签，承载鼓浪屿故事", shot.Note);
                // Atlas2Id is 2, the atlas id that the atlas test later switches to.
                Assert.Equal(("日光岩风光", "atlas/1_cover.png", 2), (shot.Atlas1Name, shot.Atlas1IocnName, shot.Atlas2Id));
                // The first page of popular places holds 5.
                Assert.Equal(5, populars[0].Populars.Count);
                var top = shot.PopularPlaces[0];
                // AtlaNum is shown with a "+" prefix and the comment count as a string. The first
                // place has SortId 0.
                Assert.Equal(("日光岩顶", "+2", "2", 0), (top.PlaceName, top.AtlaNum, top.Comment, top.SortId));

                // Set before the next page is requested. Once that page arrives it is back to
                // false, as checked below.
                shot.AddNewPopular = true;
                app.Publish(new AddPopularPlacesEvent());
                app.RunUntil(() => populars.Count == 2);
                // The second page appends one place: 5 + 1 = 6.
                Assert.Equal(6, shot.PopularPlaces.Count);
                Assert.Equal("游客服务中心", shot.PopularPlaces[5].PlaceName);
                Assert.False(shot.AddNewPopular);

                // Signing in is needed only for the like; paging worked signed out.
                app.SignIn("13800000001");
                shot.AddLove.OnNext(new AddLoveCommand { Sender = shot });
                app.RunUntil(() => shot.LoveCount == "1");
                Assert.True(shot.IsLove);
                // A second like on the same overview undoes the first, returning LoveCount to "0"
                // and IsLove to false.
                shot.AddLove.OnNext(new AddLoveCommand { Sender = shot });
                app.RunUntil(() => shot.LoveCount == "0" && !shot.IsLove);
            }
        }

        /// <summary>
        /// The introduction screen gets its texts and video once its GUI is opened.
        /// </summary>
        [Fact]
        public void IntroductionShowsTheAreaItsTextAndItsVideo()
        {
            using (var app = new App())
            {
                // The introduction's screen as its prefab holds it: its texts, its video player, its header's place.
                var texts = new[] { "ScenicName", "Location", "OpenTime", "Copyright", "Presentation" };
                // Entries suffixed ":Text" are read back below as Text components. The header, the
                // full-screen button and the video child are also created.
                var screen = App.Screen<ScenicAreaGui>(texts.Select(t => t + ":Text").Concat(new[] { "Header", "StartFullBtn", "Video" }).ToArray());
                Text Shown(string name) => App.Child(screen.gameObject, name).GetComponent<Text>();
                var view = screen.gameObject.AddComponent<ScenicAreaView>();
                foreach (var text in texts)
                    App.Wire(view, "_" + text + "Input", Shown(text));
                var video = App.Child(screen.gameObject, "Video").AddComponent<UnityEngine.Video.VideoPlayer>();
                App.Wire(view, "_ScenicAreaNode", video.gameObject.AddComponent<ScenicAreaNode>());
                // The node's player is this VideoPlayer, so its prepared state shows that the data
                // has arrived.
                App.Wire(view.ScenicAreaNode, "_player", video);
                GuiManager.Instance.Open<ScenicAreaGui>();
                app.RunUntil(() => video.isPrepared);
                Assert.Equal(("日光岩", "福建省厦门市思明区鼓浪屿晃岩路62号", "© 日光岩景区管理处"), (Shown("ScenicName").text, Shown("Location").text, Shown("Copyright").text));
                Assert.Equal("岩顶可俯瞰鼓浪屿全岛与厦门海景，岩间有郑成功屯兵的龙头山寨遗址和众多摩崖石刻。", Shown("Presentation").text);
                // Only the path is checked, so the test does not depend on the resource host.
                Assert.EndsWith("/files/Videos/scenic_intro.mp4", video.url);
                // The header title is the area name followed by "介绍".
                Assert.Equal("日光岩介绍", App.Child(screen.GetComponentInChildren<GuiHeader>().gameObject, "Title").GetComponent<Text>().text);
            }
        }

        /// <summary>
        /// Atlas pictures and likes, then the full-size detail view opened from a thumbnail, then a
        /// place's own atlas.
        /// </summary>
        [Fact]
        public void AtlasShowsItsPicturesAndLikesAndATappedPictureFullSizeAndTheDetailPagesThroughAPlacesAtlas()
        {
            using (var app = new App())
            {
                app.SignIn("13800000001");
                // The atlas screen as its prefab holds it: its view clones the (inactive) thumbnail for each picture into
                // the grid. The detail screen shows a picture with its place and its place in the atlas.
                var screen = App.Screen<ScenicAtlasGui>("Header", "More", "Like", "Scroll:RectTransform", "Top", "Bottom", "Grid",
                    "LikeSum:Text", "IsLike:Toggle", "Thumb:Image");
                GameObject Part(string name) => App.Child(screen.gameObject, name);
                screen.ScrollRect = Part("Scroll").AddComponent<ScrollRectMe>();
                screen.Top = Part("Top").transform;
                screen.Bottom = Part("Bottom").transform;
                var thumb = Part("Thumb");
                // Kept inactive so the template itself never shows in the grid. Only its clones
                // do.
                thumb.SetActive(false);
                thumb.AddComponent<AtlasItemView>();
                App.Wire(thumb.AddComponent<AtlasItemImage>(), "_image", thumb.GetComponent<Image>());
                var view = screen.gameObject.AddComponent<ScenicAtlasGuiView>();
                // The view's clone template is the thumbnail that carries the item view, image and
                // atlas object.
                App.Wire(view, "_ScenicAtlasObj", thumb.AddComponent<ScenicAtlasObj>());
                App.Wire(view, "_AtlasItemsParent", Part("Grid").transform);
                App.Wire(view, "_LikeSumInput", Part("LikeSum").GetComponent<Text>());
                App.Wire(view, "_IsLikeToggle", Part("IsLike").GetComponent<Toggle>());
                var detailScreen = App.Screen<AtlasDetailGui>("Back", "Left", "Right", "Sum:Text", "PlaceName:Text", "Picture:Image", "PlaceBtn").gameObject;
                Text Shown(string name) => App.Child(detailScreen, name).GetComponent<Text>();
                var detailView = detailScreen.AddComponent<AtlasDetailView>();
                App.Wire(detailView, "_SumInput", Shown("Sum"));
                App.Wire(detailView, "_PlaceNameInput", Shown("PlaceName"));
                var picture = detailScreen.AddComponent<AtlasDetailObj>();
                App.Wire(picture, "_picture", App.Child(detailScreen, "Picture").GetComponent<Image>());
                App.Wire(picture, "_placeBtn", App.Child(detailScreen, "PlaceBtn"));

                var over = app.Events<RefreshAtlasOverEvent>();
                // As the overview's first atlas cover opens it.
                GuiManager.Instance.Open<ScenicAtlasGui>(1);
                app.RunUntil(() => over.Count == 1);
                var atlas = view.ScenicAtlasGui;
                // Atlas 1 holds 4 pictures, all of place 1.
                Assert.Equal(4, atlas.AtlasItems.Count);
                Assert.All(atlas.AtlasItems, i => Assert.Equal(1, i.PlaceId));
                // Switching to atlas 2 raises another RefreshAtlasOverEvent, now with 3 pictures.
                app.Publish(new RefreshAtlasViewEvent { AtlasId = 2 });
                app.RunUntil(() => over.Count == 2);
                Assert.Equal(3, atlas.AtlasItems.Count);
                // A like on the atlas raises LikeSum from none to "1".
                app.Publish(new ClickLikeAtlasEvent());
                app.RunUntil(() => atlas.LikeSum == "1");

                // The second thumbnail opens the atlas full size at the second picture.
                var pages = app.Events<NextPictureOverEvent>();
                var second = Part("Grid").transform.GetChild(1).gameObject;
                // The clone gets its click listener only after the refresh, so the tap waits for
                // it.
                app.RunUntil(() => second.GetComponent<EventTriggerListener>() != null);
                App.Tap(second);
                app.RunUntil(() => pages.Count == 1);
                // "2/3" is the picture's position in atlas 2 over its total, shown with that
                // picture's place.
                Assert.Equal(("2/3", "钢琴博物馆"), (Shown("Sum").text, Shown("PlaceName").text));
                var detail = detailView.AtlasDetailGui;
                // Moves the detail view to place 1's own atlas, which starts at its first of 2
                // pictures.
                app.Publish(new SetAtlasPlaceIdEvent { Type = AtlasType.PlaceId, PlaceId = 1 });
                app.RunUntil(() => pages.Count == 2);
                Assert.Equal(("日光岩顶", "1/2"), (detail.PlaceName, detail.Sum));
                // This is handled without RunUntil, so the page change is synchronous. Left moves
                // from "1/2" to "2/2".
                app.Publish(new NextPictureEvent { Direction = Direction.Left });
                Assert.Equal("2/2", detail.Sum);
                // Calling the service directly gives the same 2 pictures for place 1.
                Assert.Equal(2, app.Await(app.Resolve<ScenicAreaService>().GetPlaceAtlas(1)).Count);
            }
        }

        /// <summary>
        /// The spot header, its two tickets and its two videos, all loaded on creation.
        /// </summary>
        [Fact]
        public void ScenicSpotShowsTheSpotItsTicketsAndItsVideos()
        {
            using (var app = new App())
            {
                var spot = MVVMKernelExtensions.CreateViewModel<SceneSpotElementViewModel>();
                var tickets = MVVMKernelExtensions.CreateViewModel<ScenicSpotTicketViewModel>();
                var videos = MVVMKernelExtensions.CreateViewModel<VideosElementViewModel>();
                // All three are awaited together, including the spot's icon image.
                app.RunUntil(() => spot.Icon != null && tickets.TicketItems.Count == 2 && videos.VideoItems.Count == 2);
                Assert.Equal(("日光岩介绍", "鼓浪屿最高峰"), (spot.SceneName, spot.Label02));
                // The second ticket's price is the string "100", and that ticket is not on sale.
                Assert.Equal(("鼓浪屿联票", "100", false), (tickets.TicketItems[1].SceneName, tickets.TicketItems[1].Price, tickets.TicketItems[1].IsOnSell));
                Assert.NotNull(tickets.TicketItems[0].DetailIcon);
                Assert.Equal(("日光岩全景", "http://res.taldetec.example/files/Videos/rock_panorama.mp4"),
                    (videos.VideoItems[0].PlaceName, videos.VideoItems[0].Url));
            }
        }

        /// <summary>
        /// Buying an on-sale ticket does nothing but show a hint.
        /// </summary>
        [Fact]
        public void BuyingATicketOnlyAnswersItsHint()
        {
            using (var app = new App())
            {
                var hints = app.Events<ShowHintCommand>();
                var ticket = MVVMKernelExtensions.CreateViewModel<TicketDetailViewModel>();
                // IsOnSell chooses the hint. Left false, the same command answers "不可购买" instead
                // (see ATicketNotOnSaleCannotBeBought).
                ticket.IsOnSell = true;
                ticket.BuyTicket.OnNext(new BuyTicketCommand { Sender = ticket });
                // Single asserts that exactly one hint was raised, and raised synchronously.
                Assert.Equal("功能暂未开放，敬请期待", hints.Single().Message);
            }
        }

        /// <summary>
        /// The map weather effect shows light rain, and the weather screen gets the rain icon, the
        /// temperature and a four-day forecast.
        /// </summary>
        [Fact]
        public void WeatherRainsOnTheMapAndTheScreenGetsTheForecast()
        {
            using (var app = new App())
            {
                var map = new GameObject("MapWeather");
                map.AddComponent<GameObjectRef>();
                // The effect looks up these named children, clones them, and toggles the clones.
                foreach (var name in new[] { "Sun", "Moon", "xiaoyu", "dayu", "niao", "chuan_1", "yu" })
                {
                    new GameObject(name).transform.SetParent(map.transform);
                }
                map.AddComponent<MapWeatherEffect>();
                // Unity names clones with "(Clone)". The light-rain clone becomes active while the
                // heavy-rain clone stays inactive.
                app.RunUntil(() => map.transform.Find("xiaoyu(Clone)")?.gameObject.activeSelf == true);
                Assert.False(map.transform.Find("dayu(Clone)").gameObject.activeSelf);

                var forecasts = app.Events<RefreshForecastListEvent>();
                var screen = new GameObject("Weather");
                screen.AddComponent<GameObjectRef>();
                foreach (var name in new[] { "Temperature", "Weather" })
                {
                    var text = new GameObject(name);
                    text.AddComponent<Text>();
                    text.transform.SetParent(screen.transform);
                }
                // A -1 sentinel stays until the view calls the icon handler.
                var icon = -1;
                screen.AddComponent<WeatherView>().ChangeWeahterIconHandle = i => icon = i;
                app.RunUntil(() => forecasts.Count == 1);
                Assert.Equal(((int)WeatherType.Rain, "22℃"), (icon, screen.transform.Find("Temperature").GetComponent<Text>().text));
                Assert.Equal(4, forecasts[0].WeatherItems.Count);
                // The second forecast item is cloudy, while the current weather is rain.
                Assert.Equal((int)WeatherType.Cloudy, forecasts[0].WeatherItems[1].WeatherType);
            }
        }

        /// <summary>
        /// Recommendations on the service tab, and the "mine" tab's ad buttons opening the advert
        /// URLs.
        /// </summary>
        [Fact]
        public void ServiceTabGetsItsRecommendationsAndTheAdButtonsOpenTheAdverts()
        {
            using (var app = new App())
            {
                var main = App.Home();
                GuiManager.Instance.Open<MainGui>();
                // The service tab shows its recommendations.
                App.Tap(App.Child(main.gameObject, "ServeBtn"));
                var serve = App.Child(main.gameObject, "ServeBtnPanel");
                string[] Titles() => serve.GetComponentsInChildren<ServeItemView>().Select(i => i.GetComponentInChildren<Text>().text).ToArray();
                // The three recommendation titles must appear in this order.
                app.RunUntil(() => Titles().SequenceEqual(new[] { "游日光岩指南（上）", "游日光岩指南（下）", "走近摩崖石刻" }));

                // The "mine" tab's ad buttons are hooked once the ads have come from the server.
                App.Tap(App.Child(main.gameObject, "MineBtn"));
                var mine = App.Child(main.gameObject, "MineBtnPanel");
                // Single requires each button name to occur exactly once in the panel.
                var buttons = new[] { "FoodBtn", "MovieBtn", "RightBtn" }.Select(b => mine.GetComponentsInChildren<Transform>().Single(t => t.name == b).gameObject).ToArray();
                // Waiting on the last button is enough, since the ads hook all three buttons at
                // once.
                app.RunUntil(() => buttons[2].GetComponent<EventTriggerListener>() != null);
                // Cleared so that URLs opened earlier in the test are not compared.
                Application.OpenedUrls.Clear();
                foreach (var button in buttons)
                {
                    App.Tap(button);
                }
                // The URLs follow the tap order: food, movie, rights.
                Assert.Equal(new[] { "https://food.example/gulangyu", "https://movie.example/gulangyu", "https://rights.example/gulangyu" }, Application.OpenedUrls);
            }
        }

        /// <summary>
        /// Each rescue and advisory button dials its own number through a "tel:" URL.
        /// </summary>
        [Fact]
        public void RescueAndAdvisoryCallTheirNumbers()
        {
            using (var app = new App())
            {
                // Screens are registered with their button children before they can be opened.
                App.Screen<RescueGui>("Back", "Safety", "FirstAid", "110", "120");
                App.Screen<AdvisoryGui>("Back", "Consult", "Complain");
                var rescue = GuiManager.Instance.Open<RescueGui>();
                var advisory = GuiManager.Instance.Open<AdvisoryGui>();
                Application.OpenedUrls.Clear();
                foreach (var (gui, button) in new (BaseGui, string)[] { (rescue, "110"), (rescue, "120"), (advisory, "Complain"), (advisory, "Consult") })
                {
                    // The click is invoked on the button's listener directly, with no pointer
                    // data.
                    gui.transform.Find(button).GetComponent<EventTriggerListener>().OnPointerClick(null);
                }
                // Complain is clicked before Consult, so "tel:059212345" belongs to Complain and
                // "tel:0592000000" to Consult.
                Assert.Equal(new[] { "tel:110", "tel:120", "tel:059212345", "tel:0592000000" }, Application.OpenedUrls);
            }
        }

        /// <summary>
        /// Requests past the last page still raise their refresh events but append nothing.
        /// </summary>
        [Fact]
        public void PagingPastTheEndAddsNothing()
        {
            using (var app = new App())
            {
                var populars = app.Events<RereshPopularPlacesEvent>();
                var shot = MVVMKernelExtensions.CreateViewModel<AFullingShotViewModel>();
                app.RunUntil(() => populars.Count == 1);
                // RunUntil finishes inside each iteration, so the lambda's shared page variable
                // still holds that iteration's value. Pages 2 and 3 give refresh counts 2 and 3.
                for (var page = 2; page <= 3; page++)
                {
                    app.Publish(new AddPopularPlacesEvent());
                    app.RunUntil(() => populars.Count == page);
                }
                // Page 2 added the sixth place and page 3 added none.
                Assert.Equal(6, shot.PopularPlaces.Count);

                var refreshed = app.Events<RefreshScenicNoteEvent>();
                var notes = MVVMKernelExtensions.CreateViewModel<ScenicNoteViewModel>();
                app.RunUntil(() => refreshed.Count == 1);
                app.Publish(new RefreshScenicNoteViewEvent { ScenicId = 1 });
                app.RunUntil(() => refreshed.Count == 2);
                // With no notes beyond the seed, More leaves 6 items and CurPage at 6.
                Assert.Equal((SeedNotes, SeedNotes), (notes.ScenicNoteItems.Count, notes.CurPage));
            }
        }

        /// <summary>
        /// A note posted while signed out, or with only whitespace, never reaches the server.
        /// </summary>
        [Fact]
        public void AnEmptyNoteOrOneLeftSignedOutIsNotPosted()
        {
            using (var app = new App())
            {
                var refreshed = app.Events<RefreshScenicNoteEvent>();
                var notes = MVVMKernelExtensions.CreateViewModel<ScenicNoteViewModel>();
                app.RunUntil(() => refreshed.Count == 1);
                // A baseline, so that only comments stored by this test are counted.
                var comments = app.Server.State.Comments.Count;
                app.Publish(new AddScenicNoteEvent { Content = "没有登录" });
                app.SignIn("13800000001");
                app.Publish(new AddScenicNoteEvent { Content = "  " });
                app.Publish(new AddScenicNoteEvent { Content = "登录以后" });
                app.RunUntil(() => refreshed.Count == 2);
                // Exactly one of the three posts is stored on the server: the signed-in, non-blank
                // one.
                app.RunUntil(() => app.Server.State.Comments.Count == comments + 1);
                Assert.Equal(SeedNotes + 1, notes.ScenicNoteItems.Count);
                Assert.Equal("登录以后", notes.ScenicNoteItems[0].Content);
            }
        }

        /// <summary>
        /// A ticket left at its default, not on sale, only answers "不可购买".
        /// </summary>
        [Fact]
        public void ATicketNotOnSaleCannotBeBought()
        {
            using (var app = new App())
            {
                var hints = app.Events<ShowHintCommand>();
                var ticket = MVVMKernelExtensions.CreateViewModel<TicketDetailViewModel>();
                ticket.BuyTicket.OnNext(new BuyTicketCommand { Sender = ticket });
                Assert.Equal("不可购买", hints.Single().Message);
            }
        }
    }
}
