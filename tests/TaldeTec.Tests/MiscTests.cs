/*
 * Drives the app's miscellaneous screens end to end inside an in-process App host with a fake
 * server: the message red dot, the feedback form, the network and GPS checks at start-up, the
 * start and loading screens, the video player, the first-run guide, settings, the help centre, the
 * vibration switch and the QR check of awards. Each test builds the objects a screen needs with
 * App.Ui, App.Screen and App.Child, as its prefab would hold them. It then taps, publishes events
 * or pushes commands, and steps frames with app.RunUntil or Host until a condition holds. Finally
 * it asserts on the view, on the events it collected and on app.Server.State. The xUnit Kernel
 * collection keeps these tests from running in parallel with one another, since they share static
 * state such as GuiManager.Instance, the Opened list, Input.location and Application.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Code.MessageCenter.Services;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using Server;
using TaldeTec.SimpleClasses;
using uFrame.MVVM;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>
    /// Each test scopes its App to a using block, so Dispose runs even when an assertion throws; a
    /// test that needs data to outlive a run passes the first run's HostSettings.DataPath to a
    /// second App.
    /// </summary>
    [Collection("Kernel")]
    public class MiscTests
    {
        /// <summary>
        /// The phone number Award looks the user up by; the QR tests sign it in as the user who has
        /// no right to check awards, unlike the other number they sign in.
        /// </summary>
        const string Visitor = "13800000001";

        [Fact]
        public void SignInLightsTheRedDotAndASignetMessageJumpsToItsPlaceThenTheDotGoesOut()
        {
            using (var app = new App())
            {
                // Events<T> gives a growing list of each published event of that type, so a test
                // can wait on its Count and read its items afterwards.
                var news = app.Events<NewMessageEvent>();
                var clicks = app.Events<ClickMessageEvent>();
                // The red dot's view model is made without a view; its HaveNewMessage command is
                // pushed by hand below and isNewMessage read back.
                var dot = MVVMKernelExtensions.CreateViewModel<NewMessageViewModel>();
                app.SignIn(Visitor);
                // Signing in leads to one NewMessageEvent; waiting for it makes sure the messages
                // are known before the dot is asked.
                app.RunUntil(() => news.Count == 1);
                // Asked while a message is still unread, the dot is expected to light.
                dot.HaveNewMessage.OnNext(new HaveNewMessageCommand { Sender = dot });
                Assert.True(dot.isNewMessage);

                var messages = app.Await(app.Resolve<GetMessageService>().GetMessages());
                // The server answers newest first: id 2 before id 1.
                Assert.Equal(new[] { 2, 1 }, messages.Select(m => m.Id));
                app.Resolve<MessageService>().ClickMessage(messages[0]);
                // The wait covers both the ClickMessageEvent and a second NewMessageEvent, so the
                // server state is only checked once both have arrived.
                app.RunUntil(() => clicks.Count == 1 && news.Count == 2);
                // Message 2 is a Signet message, and the click passes on the place it points to,
                // place 1.
                Assert.Equal(MessageType.Signet, clicks[0].messageType);
                Assert.Equal(1, clicks[0].PlaceId);
                // Clicking marked message 2 as read in the server's own state.
                Assert.True(app.Server.State.Messages.Single(m => m.Id == 2).ReadState);
                // Asked again after the read, the dot goes out.
                dot.HaveNewMessage.OnNext(new HaveNewMessageCommand { Sender = dot });
                Assert.False(dot.isNewMessage);
            }
        }

        /// <summary>
        /// Registers the feedback screen with its two input fields and its submit and back buttons,
        /// then opens it through GuiManager; each part written as "Name:Type" carries a component
        /// of that type, which Send's GetComponent&lt;InputField&gt; relies on.
        /// </summary>
        static OpinionGui Opinion()
        {
            App.Screen<OpinionGui>("Content:InputField", "MailAddr:InputField", "Summit", "Back");
            return GuiManager.Instance.Open<OpinionGui>();
        }

        /// <summary>
        /// Fills both fields, taps submit and waits until the toast text differs from the one
        /// before the tap, then returns it. Two sends in a row that give the same toast could not
        /// be told apart, so callers must send in an order whose toasts differ.
        /// </summary>
        static string Send(App app, OpinionGui gui, string content, string mail)
        {
            App.Child(gui.gameObject, "Content").GetComponent<InputField>().text = content;
            App.Child(gui.gameObject, "MailAddr").GetComponent<InputField>().text = mail;
            var before = app.Toasted;
            App.Tap(App.Child(gui.gameObject, "Summit"));
            app.RunUntil(() => app.Toasted != before);
            return app.Toasted;
        }

        [Fact]
        public void FeedbackIsKeptByTheServerWithItsUser()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                var gui = Opinion();
                // The signed-in visitor is the server's user 2, as the kept question's UserId
                // shows.
                Assert.Equal("提交成功", Send(app, gui, "地图上的厕所位置不对", "visitor@mail.example"));
                // A successful send closes the screen.
                Assert.False(gui.IsOpened);
                // Single also proves exactly one question was kept.
                var kept = app.Server.State.Questions.Single();
                Assert.Equal((2, "地图上的厕所位置不对", "visitor@mail.example"), (kept.UserId, kept.Content, kept.MailAddr));
            }
        }

        [Fact]
        public void AnEmptyFeedbackOrABadMailIsRefusedAndNothingIsKept()
        {
            using (var app = new App())
            {
                // No sign-in here; both refusals leave the screen open and the server without a
                // question.
                var gui = Opinion();
                // Empty content is refused even with a valid mail.
                Assert.Equal("发送内容不能为空", Send(app, gui, "", "visitor@mail.example"));
                // With content present, a mail without '@' is refused.
                Assert.Equal("邮箱格式不正确", Send(app, gui, "很好玩", "visitor#mail"));
                Assert.True(gui.IsOpened);
                Assert.Empty(app.Server.State.Questions);
            }
        }

        [Fact]
        public void WithoutNetworkTheStartShowsItsNoticesRetryGoesOnAndCancelQuits()
        {
            // online: false starts the host with the network cut.
            using (var app = new App(online: false))
            {
                var netError = App.Ui("NetErrorGui", "Retry", "Cancle");
                // CheckNetwork gets its notice before any frame runs, so its first check already
                // has a notice to show.
                var check = new GameObject("CheckNetwork").AddComponent<CheckNetwork>();
                check.NetErrorGui = netError.AddComponent<NetErrorGui>();
                // The start screen brings its own load-error notice, which also reacts to the
                // missing network.
                var startup = Startup();
                var loadError = startup.LoadErrorGuiGB;
                var checks = app.Events<CheckNetworkEvent>();
                var completed = app.Events<StartupCompleteEvent>();

                // Offline, both notices come up: the network one through CheckNetwork and the
                // load-error one through the start screen.
                app.RunUntil(() => netError.activeSelf && loadError.activeSelf);
                // Three more frames show the load-error notice stays up rather than going off by
                // itself.
                Host.RunFrames(3);
                Assert.True(loadError.activeSelf);
                // Only one network check has run so far, and it failed.
                Assert.False(checks.Single().IsOK);

                // Back online, each notice's Retry hides it at once, before any frame runs.
                app.SetOnline(true);
                App.Tap(App.Child(netError, "Retry"));
                App.Tap(App.Child(loadError, "Retry"));
                Assert.False(netError.activeSelf || loadError.activeSelf);
                // Start-up then goes on to its StartupCompleteEvent, given the longer limit of 20.
                app.RunUntil(() => completed.Count == 1, 20);
                // Retry ran a new check, and this one passed.
                Assert.True(checks.Last().IsOK);
                Assert.False(netError.activeSelf || loadError.activeSelf);

                // Cancle on the network notice quits, which the test reads back from
                // Application.QuitCalled.
                App.Tap(App.Child(netError, "Cancle"));
                Assert.True(Application.QuitCalled);
            }
        }

        /// <summary>The start screen as the Startup scene holds it: background, logo, advert, countdown and its
        /// load-error notice.</summary>
        static StartupGui Startup()
        {
            // The background's parts nest as Bg/0, Bg/1 and Bg/2, with three children under Bg/2.
            var ui = App.Ui("StartupGui", "Bg/0", "Bg/1", "Bg/2/0", "Bg/2/1", "Bg/2/2", "Logo", "Panel", "Advertising", "Next", "Time");
            var startup = ui.AddComponent<StartupGui>();
            startup.Bg = App.Child(ui, "Bg");
            startup.Logo = App.Child(ui, "Logo").AddComponent<Image>();
            startup.Advertising = App.Child(ui, "Advertising").AddComponent<Image>();
            startup.NextBtn = App.Child(ui, "Next");
            // Next starts hidden; its showing is what the start-screen test waits for.
            startup.NextBtn.SetActive(false);
            startup.TimeText = App.Child(ui, "Time").AddComponent<Text>();
            // A countdown of 1 keeps the test short; the time text then reads "1s".
            startup.Time = 1;
            // The load-error notice is a separate root, not a child of the start screen, with only
            // a Retry button.
            startup.LoadErrorGuiGB = App.Ui("LoadErrorGui", "Retry");
            startup.LoadErrorGuiGB.AddComponent<LoadErrorGui>();
            // Activated last, once every field is set, so the screen starts with all its parts in
            // place.
            ui.SetActive(true);
            return startup;
        }

        [Fact]
        public void TheStartScreenCountsDownOpensItsAdvertAndCompletes()
        {
            using (var app = new App())
            {
                var startup = Startup();
                var completed = app.Events<StartupCompleteEvent>();
                // Waits until the countdown has shown the Next button.
                app.RunUntil(() => startup.NextBtn.activeSelf);
                // Online, the load-error notice never shows.
                Assert.False(startup.LoadErrorGuiGB.activeSelf);
                // Tapping the advert opens its promotion page, which Application.OpenedUrls
                // records.
                App.Tap(startup.Advertising.gameObject);
                Assert.Equal("https://promo.example/online/taxi-static/index.html", Application.OpenedUrls.Last());
                // The time text is left at the one second set in Startup.
                app.RunUntil(() => completed.Count == 1);
                Assert.Equal("1s", startup.TimeText.text);
            }
        }

        [Fact]
        public void WithGpsOffThePromptComesBackUntilItIsOnAtResume()
        {
            using (var app = new App())
            {
                // The prompt as the start-up scene holds it, hidden, each button with its label.
                var pop = App.Ui("ShowPopGui", "Message", "OkBtn/OkLabel", "CancelBtn/CancelLabel");
                // Each label gets a Text so the prompt's message and button labels can be read
                // back.
                foreach (var text in new[] { "Message", "OkLabel", "CancelLabel" }) App.Child(pop, text).AddComponent<Text>();
                pop.AddComponent<ShowPopGui>();
                var gps = new GameObject("CheckGps").AddComponent<CheckGps>();
                // The GPS check shows its prompt through this ShowPopGui.
                gps.showPopGui = pop.GetComponent<ShowPopGui>();
                Host.Pause(false); // as the engine tells a new behaviour at start
                var checks = app.Events<CheckGpsEvent>();
                // GPS is reported off before the first check; the finally block turns it back on
                // because Input.location is shared with every other test.
                Input.location.isEnabledByUser = false;
                try
                {
                    // The first check finds GPS off and shows the prompt.
                    app.RunUntil(() => pop.activeSelf);
                    Assert.Equal("未开启GPS服务，请开启以便我们提供服务", App.Child(pop, "Message").GetComponent<Text>().text);
                    Assert.Equal("确认", App.Child(pop, "OkLabel").GetComponent<Text>().text);
                    // Only the OK button is offered; the cancel button is hidden.
                    Assert.False(App.Child(pop, "CancelBtn").activeSelf);
                    // Tapping OK leaves the prompt open while GPS is still off.
                    App.Tap(App.Child(pop, "OkBtn"));
                    Assert.True(gps.showPopGui.IsOpened);

                    // With GPS on, a pause and resume runs the check again, which hides the
                    // prompt.
                    Input.location.isEnabledByUser = true;
                    Host.Pause(true);
                    Host.Pause(false);
                    Assert.False(pop.activeSelf);
                    // Exactly one CheckGpsEvent was published, the passing one; the failing check
                    // raised none.
                    Assert.True(checks.Single().IsOK);
                }
                finally
                {
                    Input.location.isEnabledByUser = true;
                }
            }
        }

        [Fact]
        public void LoadingShowsTheProgressAndThenCompletesTheUpdate()
        {
            using (var app = new App())
            {
                // The loading screen's slider, percentage number and text.
                var ui = App.Ui("LoadingGui", "Progress", "ProgressNum", "LoaindingText");
                var slider = App.Child(ui, "Progress").AddComponent<Slider>();
                var number = App.Child(ui, "ProgressNum").AddComponent<Text>();
                App.Child(ui, "LoaindingText").AddComponent<Text>();
                ui.AddComponent<LoadingGui>();
                ui.SetActive(true);
                var done = app.Events<CheckForUpdatesCompleteEvent>();
                // Waits for the update check to complete, with the longer limit of 20.
                app.RunUntil(() => done.Count == 1, 20);
                // At completion the slider is full at 1 and the number reads 100%.
                Assert.Equal(1f, slider.value);
                Assert.Equal("100%", number.text);
            }
        }

        [Fact]
        public void AVideoPlaysFromTheResourceServerAndEnds()
        {
            using (var app = new App())
            {
                var ui = App.Ui("QtVideoPlayer", "Bg", "Pause", "PlayMask", "CurrentTime", "MaxTime", "ProgressBar", "FullScreen", "PlayBtn");
                App.Child(ui, "Bg").AddComponent<RectTransform>();
                App.Child(ui, "CurrentTime").AddComponent<Text>();
                App.Child(ui, "MaxTime").AddComponent<Text>();
                App.Child(ui, "ProgressBar").AddComponent<Slider>();
                // FullScreen carries a QtButton, not a plain Button.
                App.Child(ui, "FullScreen").AddComponent<QtButton>();
                var player = ui.AddComponent<QtVideoPlayer>();
                ui.SetActive(true);
                // The player is given a 16 by 16 target texture to render into.
                player.VideoPlayer.targetTexture = new RenderTexture(16, 16, 0);
                var ended = false;
                // OnPlayerEnd only sets the flag the last wait reads.
                player.OnPlayerEnd = () => ended = true;

                // SetUrl builds the address from the resource server's Videos path, the name and
                // ".mp4".
                player.SetUrl("Gulangyu");
                Assert.Equal("http://res.taldetec.example/files/Videos/Gulangyu.mp4", player.VideoPlayer.url);
                // Before playing, the mask covers the video.
                Assert.True(App.Child(ui, "PlayMask").activeSelf);
                // Tapping the play button starts playback at once.
                App.Tap(App.Child(ui, "PlayBtn"));
                Assert.True(player.VideoPlayer.isPlaying);
                // Waits until the player reports its end through OnPlayerEnd.
                app.RunUntil(() => ended);
            }
        }

        /// <summary>The first-run guide as its prefab holds it, under the Canvas, with the UI camera it follows.</summary>
        static GuideGui Guide()
        {
            // The UI camera exists before the guide screen is made.
            new GameObject("UICamera").AddComponent<Camera>();
            // Named("Step", 5) gives Step0 to Step4.
            string[] Named(string name, int count) => Enumerable.Range(0, count).Select(i => name + i).ToArray();
            // Parts written with ":RectTransform", ":Text" or ":Image" carry that component;
            // Step0-4, Circle0-4 and Rect0-3 are plain objects.
            var guide = App.Screen<GuideGui>(new[] { "UpDownGuide:RectTransform", "TouchGuide", "CartoonGuide", "CartoonTransform",
                    "UpShow", "Ensure_Btn", "Start_Btn", "CartoonImage:RectTransform", "HalfMask:RectTransform",
                    "UpDownShow:RectTransform", "Hand", "NextBtn/StepText:Text", "UserLocation1", "UserLocation2", "Mask:Image" }
                .Concat(Named("Step", 5)).Concat(Named("Circle", 5)).Concat(Named("Rect", 4)).ToArray());
            // Looks the numbered parts up again under the guide, in index order.
            Transform[] Children(string name, int count) => Named(name, count).Select(n => App.Child(guide.gameObject, n).transform).ToArray();
            // UpShow and Start_Btn get UIOnClick handlers.
            App.Child(guide.gameObject, "UpShow").AddComponent<UIOnClick>();
            App.Child(guide.gameObject, "Start_Btn").AddComponent<UIOnClick>();
            // App.Wire sets the guide's serialized fields by name, as the prefab would; the arrays
            // hold 5 circles, 4 rects and 5 step pages.
            App.Wire(guide, "_maskImage", App.Child(guide.gameObject, "Mask").GetComponent<Image>());
            App.Wire(guide, "_maskMaterial", new UnityEngine.Material());
            App.Wire(guide, "_circleCenters", Children("Circle", 5));
            App.Wire(guide, "_rectTransforms", Children("Rect", 4));
            App.Wire(guide, "_guideSteps", Children("Step", 5));
            // Each step page starts off to the side at x = 2000; the test later finds the shown
            // page moved to the origin.
            foreach (var step in Children("Step", 5))
            {
                step.localPosition = new Vector3(2000, 0, 0);
            }
            return guide;
        }

        [Fact]
        public void TheGuideAskedForStepsThroughItsFivePagesThenClosesAndIsNotAskedForAgain()
        {
            string data;
            using (var app = new App())
            {
                var guide = Guide();
                var settings = app.Resolve<SettingService>();
                var hides = app.Events<HidePointEvent>();
                var ends = app.Events<EndGuideEvent>();
                // A fresh data path, so the guide has not been finished.
                Assert.False(settings.IsGuideEnd);

                // As LoginGui and SetPasswordGui ask for it, then as the cartoon's start or the role creation goes on.
                app.Publish(new ShowGuideEvent());
                // ShowGuideEvent opens the guide, but its Next button stays hidden until
                // ContinueGuideEvent.
                Assert.True(guide.IsOpened);
                var next = App.Child(guide.gameObject, "NextBtn");
                var text = App.Child(guide.gameObject, "StepText").GetComponent<Text>();
                Assert.False(next.activeSelf);
                app.Publish(new ContinueGuideEvent());
                Host.RunFrames(2); // the mask follows its anchors each frame
                Assert.True(next.activeSelf);
                // The label shows page 1 of 5.
                Assert.Equal("下一步（1/5）", text.text);
                // Four taps go from page 1 to page 5, where the label changes to the last page's
                // text.
                for (var i = 0; i < 4; i++)
                {
                    App.Tap(next);
                }
                Assert.Equal("我知道了", text.text);
                var steps = Enumerable.Range(0, 5).Select(i => App.Child(guide.gameObject, "Step" + i).transform).ToArray();
                // Pages passed are hidden by scaling them to zero, while the current one is moved
                // to the origin from its start at x = 2000.
                Assert.All(steps.Take(4), s => Assert.Equal(Vector3.zero, s.localScale));
                Assert.Equal(Vector3.zero, steps[4].localPosition);
                // So far one HidePointEvent with IsHide true has been raised, and no
                // EndGuideEvent.
                Assert.Equal(new[] { true }, hides.Select(h => h.IsHide));
                Assert.Empty(ends);

                // The fifth tap ends the guide: points shown again with IsHide false, the screen
                // closed, one EndGuideEvent and the setting set.
                App.Tap(next);
                Assert.Equal(new[] { true, false }, hides.Select(h => h.IsHide));
                Assert.False(guide.IsOpened);
                Assert.Single(ends);
                Assert.True(settings.IsGuideEnd);
                // The data path is kept so the second App can read what this one saved.
                data = HostSettings.DataPath;
            }

            // A new App on the same data path still reports the guide as ended, so the flag was
            // stored, not only held in memory.
            using (var app = new App(dataPath: data))
            {
                Assert.True(app.Resolve<SettingService>().IsGuideEnd);
            }
        }

        /// <summary>Screens that the menus open, where their prefabs would be: each records its opening by name.</summary>
        static readonly List<string> Opened = new List<string>();

        /// <summary>
        /// Subclasses of the pages the menus open, each named like its base; Init does nothing and
        /// Open only adds GetType().Name to Opened, so a test sees which page a tap opens without
        /// building its parts.
        /// </summary>
        static class Shown
        {
            public class BaseProblemGui : global::TaldeTec.BaseProblemGui { public override void Init() { } public override void Open() { Opened.Add(GetType().Name); } }
            public class ArProblemGui : global::TaldeTec.ArProblemGui { public override void Init() { } public override void Open() { Opened.Add(GetType().Name); } }
            public class MapPathGui : FensaBex.TaldeTec.View.MapPathGui { public override void Init() { } public override void Open() { Opened.Add(GetType().Name); } }
            public class MapFunctionGui : FensaBex.TaldeTec.View.MapFunctionGui { public override void Init() { } public override void Open() { Opened.Add(GetType().Name); } }
            public class UnableArGui : FensaBex.Common.UnableArGui { public override void Init() { } public override void Open() { Opened.Add(GetType().Name); } }
            public class OutRunArGui : FensaBex.TaldeTec.View.OutRunArGui { public override void Init() { } public override void Open() { Opened.Add(GetType().Name); } }
            public class AgainArGui : global::TaldeTec.AgainArGui { public override void Init() { } public override void Open() { Opened.Add(GetType().Name); } }
            public class OpinionGui : FensaBex.TaldeTec.View.OpinionGui { public override void Init() { } public override void Open() { Opened.Add(GetType().Name); } }
        }

        [Fact]
        public void SettingsLeadANewUserToAddAPasswordAskBeforeLogoutOpenAboutUsWithTheStudioPageAndLogOutToTheUserCentre()
        {
            using (var app = new App())
            {
                // Signs in another number, a user still on the sign-up's password.
                app.SignIn("13900000002");
                // The user centre, opened once and closed.
                App.UserCentre();
                // The user centre is opened once and closed with Back, so the test can later check
                // that logout builds a new one.
                var centre = GuiManager.Instance.Open<UserCenterGui>();
                App.Tap(App.Child(centre.gameObject, "Back"));
                var setPassword = App.Screen<SetPasswordGui>("InputPassword1:InputField", "InputPassword2:InputField", "Ok", "UserName:Text", "Skip", "Back");
                var about = App.Screen<AboutUsGui>("Office", "Head");
                var settings = App.Screen<PersonalSettingGui>("Back", "Account", "Help", "Problem", "GoodReputation", "Law", "Privacy",
                    "AboutApp", "Logout", "LogoutConfirmPanel/Arrow", "LogoutConfirmPanel/Close", "Head");
                // The logout's confirm panel, hidden, with its own parts.
                var confirm = App.Child(settings.gameObject, "LogoutConfirmPanel");
                confirm.SetActive(false);
                confirm.AddComponent<GameObjectRef>();
                confirm.AddComponent<LogoutGui>();
                GuiManager.Instance.Open<PersonalSettingGui>();
                // Waits until the settings screen has finished opening.
                app.RunUntil(() => settings.IsOpened);

                // Still on the password the sign-up gave: adding one, which may be skipped.
                App.Tap(App.Child(settings.gameObject, "Account"));
                app.RunUntil(() => setPassword.IsOpened);
                // The set-password screen offers Skip.
                Assert.True(App.Child(setPassword.gameObject, "Skip").activeSelf);
                // The number is shown masked, keeping its first three and last four digits with
                // four '*' between.
                Assert.Equal("139****0002", App.Child(setPassword.gameObject, "UserName").GetComponent<Text>().text);

                // Logout only shows the confirm panel; the user is still signed in.
                App.Tap(App.Child(settings.gameObject, "Logout"));
                Assert.True(confirm.activeSelf);
                Assert.True(app.Resolve<UserService>().IsLogin());

                // About us opens, and its Office entry opens the studio page, recorded in
                // Application.OpenedUrls.
                App.Tap(App.Child(settings.gameObject, "AboutApp"));
                Assert.True(about.IsOpened);
                App.Tap(App.Child(about.gameObject, "Office"));
                Assert.Equal("http://www.studio.example/index.html", Application.OpenedUrls.Last());
                // Its header, made from the header's prefab, has the title and closes the page.
                var header = about.GetComponentInChildren<GuiHeader>(true).gameObject;
                Assert.Equal("关于我们", App.Child(header, "Title").GetComponent<Text>().text);
                // The header's back button closes the page.
                App.Tap(App.Child(header, "BackBtn"));
                Assert.False(about.IsOpened);

                // Confirmed: signed out, the screens are released and the user centre is made anew, signed out.
                App.Tap(App.Child(confirm, "Arrow"));
                // The confirm panel's Arrow signs the user out.
                Assert.False(app.Resolve<UserService>().IsLogin());
                var shown = (UserCenterGui)GuiManager.Instance.GetGui("UserCenterGui");
                // The user centre shown afterwards is a new instance, not the first one.
                Assert.NotSame(centre, shown);
                // Released screens compare equal to null once Unity destroys them, so the wait
                // holds until both old screens are gone and the new centre's user view is bound.
                app.RunUntil(() => centre == null && settings == null && shown.UserInfoView.IsBound);
                Assert.True(shown.IsOpened && shown.gameObject.activeInHierarchy);
                // Signed out, the nickname is empty.
                Assert.Equal("", App.Child(shown.gameObject, "Nick").GetComponent<Text>().text);
            }
        }

        [Fact]
        public void EachEntryOfTheHelpCentreOpensItsPageAndTheMapPageItsOwn()
        {
            using (var app = new App())
            {
                // Opened is static and shared with every test, so it is cleared before this test's
                // taps.
                Opened.Clear();
                // Registers the recording subclasses as the pages the help centre opens.
                App.Screen<Shown.BaseProblemGui>();
                App.Screen<Shown.ArProblemGui>();
                App.Screen<Shown.MapPathGui>();
                App.Screen<Shown.MapFunctionGui>();
                App.Screen<Shown.UnableArGui>();
                App.Screen<Shown.OutRunArGui>();
                App.Screen<Shown.AgainArGui>();
                App.Screen<Shown.OpinionGui>();
                // The map page is the real MapProblemGui, so its own entries can be tapped later.
                var map = App.Screen<MapProblemGui>("Back", "Path", "Lbs");
                var help = App.Screen<HelpCenterGui>("Back", "Base", "Ar", "Map", "Problem1", "Problem2", "Problem3", "Problem4", "Problem5", "OpinionBtn");
                GuiManager.Instance.Open<HelpCenterGui>();
                app.RunUntil(() => help.IsOpened);

                // Taps all nine entries in turn.
                foreach (var entry in new[] { "Base", "Ar", "Map", "Problem1", "Problem2", "Problem3", "Problem4", "Problem5", "OpinionBtn" })
                {
                    App.Tap(App.Child(help.gameObject, entry));
                }
                // The nine taps record seven openings in this order; the Map entry's page is the
                // real one and records nothing.
                Assert.Equal(new[] { "BaseProblemGui", "ArProblemGui", "MapPathGui", "UnableArGui", "OutRunArGui", "AgainArGui", "OpinionGui" }, Opened);
                app.RunUntil(() => map.IsOpened);
                // Lbs on the map page opens MapFunctionGui.
                App.Tap(App.Child(map.gameObject, "Lbs"));
                Assert.Equal("MapFunctionGui", Opened.Last());
            }
        }

        [Fact]
        public void TheVibrationSwitchIsKeptAcrossRuns()
        {
            string data;
            int vibrations;
            using (var app = new App())
            {
                var setting = app.Resolve<UserSettingController>().SingletonVM;
                // Vibration is on by default.
                Assert.True(setting.EnableShake);
                // Handheld.VibrateCount is shared, so counts are taken relative to its value here.
                vibrations = Handheld.VibrateCount;
                // One shake while on and one after switching off: the count rises by one only.
                ShakeHelper.Instance.Shake();
                setting.EnableShake = false;
                ShakeHelper.Instance.Shake();
                Assert.Equal(vibrations + 1, Handheld.VibrateCount);
                // The data path is kept for the second run.
                data = HostSettings.DataPath;
            }

            using (var app = new App(dataPath: data))
            {
                // The next run reads the switch as off from the same data, and a shake there adds
                // no vibration.
                Assert.False(app.Resolve<UserSettingController>().SingletonVM.EnableShake);
                ShakeHelper.Instance.Shake();
                Assert.Equal(vibrations + 1, Handheld.VibrateCount);
            }
        }

        /// <summary>
        /// Gives the visitor an unused type 1 award valid for seven days from now through the fake
        /// server and returns the stored record, so tests can set or check its IsUse.
        /// </summary>
        static AwardRecord Award(App app, string code)
        {
            var visitor = app.Server.State.FindUser(Visitor);
            return app.Server.State.AddAward(visitor, new AwardRecord
            {
                Type = 1, Code = code, Name = "满20减5", StartTime = DateTime.Now, EndTime = DateTime.Now.AddDays(7)
            });
        }

        [Fact]
        public void AnAdministratorSeesTheQRCheckAndUsesUpAnAwardFromItsPicture()
        {
            using (var app = new App())
            {
                // The award carries the code the QR picture will hold.
                var award = Award(app, "C0FFEE");
                var hints = app.Events<ShowHintCommand>();
                app.SignIn(Visitor);
                var view = App.Ui("IsAdministratorView", "CheckQRCode");
                var button = App.Child(view, "CheckQRCode");
                view.AddComponent<IsAdministratorView>();
                button.AddComponent<CheckQRCode>().View = view.GetComponent<IsAdministratorView>();
                view.SetActive(true);
                // Once bound, a visitor's view keeps CheckQRCode hidden, even after half a second
                // more.
                app.RunUntil(() => view.GetComponent<IsAdministratorView>().IsBound);
                Host.RunUntil(() => false, 0.5);
                Assert.False(button.activeSelf);

                // Signing in the other number, an administrator, shows the button.
                app.SignIn("13200000000");
                app.RunUntil(() => button.activeSelf);

                // The award's QR, JSON with type 1 and the award's code, is written as a PNG under
                // the data path and set as the image the gallery returns.
                var picture = Path.Combine(HostSettings.DataPath, "award.png");
                File.WriteAllBytes(picture, CreatQR.CreateQRCode("{\"type\":1,\"code\":\"C0FFEE\"}", 256, 256).EncodeToPNG());
                HostSettings.GalleryImage = picture;
                try
                {
                    App.Tap(button);
                    app.RunUntil(() => hints.Count == 1);
                }
                finally
                {
                    // Cleared in finally so later tests get no gallery image.
                    HostSettings.GalleryImage = null;
                }
                // The check succeeds, and the server marks the award used.
                Assert.Equal("核销成功", hints[0].Message);
                Assert.True(award.IsUse);

                // Logging out hides the button again.
                app.Resolve<UserService>().Logout();
                app.RunUntil(() => !button.activeSelf);
            }
        }

        [Fact]
        public void AQRCodeThatIsNotAnUnusedAwardsIsRefusedAndAVisitorMayNotCheck()
        {
            using (var app = new App())
            {
                // The award exists but is already used.
                Award(app, "C0FFEE").IsUse = true;
                var hints = app.Events<ShowHintCommand>();
                // Only the view model; the command is sent to it directly, without a view.
                var vm = MVVMKernelExtensions.CreateViewModel<IsAdministratorViewModel>();
                // Sends the text as if scanned, waits for the first hint, then clears the list so
                // the next call waits for a new one; a check that raises no hint leaves the wait
                // without an answer.
                string Check(string text)
                {
                    vm.CheckQRCode.OnNext(new CheckQRCodeCommand { Sender = vm, Argument = text });
                    app.RunUntil(() => hints.Count > 0);
                    var message = hints[0].Message;
                    hints.Clear();
                    return message;
                }

                app.SignIn(Visitor);
                // The visitor is refused for lack of rights, even with a valid code.
                Assert.Equal("没有核销权限", Check("{\"type\":1,\"code\":\"C0FFEE\"}"));

                app.SignIn("13200000000");
                // A URL, JSON without a code, and null are all refused as not being an award's QR
                // code.
                Assert.Equal("不是奖品的二维码", Check("https://promo.example/online/taxi-static/index.html"));
                Assert.Equal("不是奖品的二维码", Check("{\"type\":1}"));
                Assert.Equal("不是奖品的二维码", Check(null));
                // A well-formed code the server does not know is refused as a missing award.
                Assert.Equal("奖品不存在", Check("{\"type\":1,\"code\":\"BADC0DE\"}"));
                // The used award is refused as already used.
                Assert.Equal("奖品已使用", Check("{\"type\":1,\"code\":\"C0FFEE\"}"));
            }
        }
    }
}
