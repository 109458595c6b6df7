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
    [Collection("Kernel")]
    public class MiscTests
    {
        const string Visitor = "13800000001";

        [Fact]
        public void SignInLightsTheRedDotAndASignetMessageJumpsToItsPlaceThenTheDotGoesOut()
        {
            using (var app = new App())
            {
                var news = app.Events<NewMessageEvent>();
                var clicks = app.Events<ClickMessageEvent>();
                var dot = MVVMKernelExtensions.CreateViewModel<NewMessageViewModel>();
                app.SignIn(Visitor);
                app.RunUntil(() => news.Count == 1);
                dot.HaveNewMessage.OnNext(new HaveNewMessageCommand { Sender = dot });
                Assert.True(dot.isNewMessage);

                var messages = app.Await(app.Resolve<GetMessageService>().GetMessages());
                Assert.Equal(new[] { 2, 1 }, messages.Select(m => m.Id));
                app.Resolve<MessageService>().ClickMessage(messages[0]);
                app.RunUntil(() => clicks.Count == 1 && news.Count == 2);
                Assert.Equal(MessageType.Signet, clicks[0].messageType);
                Assert.Equal(1, clicks[0].PlaceId);
                Assert.True(app.Server.State.Messages.Single(m => m.Id == 2).ReadState);
                dot.HaveNewMessage.OnNext(new HaveNewMessageCommand { Sender = dot });
                Assert.False(dot.isNewMessage);
            }
        }

        static OpinionGui Opinion()
        {
            var canvas = new GameObject("Canvas");
            var ui = App.Ui("OpinionGui", "Content", "MailAddr", "Summit", "Back");
            ui.transform.SetParent(canvas.transform, false);
            App.Child(ui, "Content").AddComponent<InputField>();
            App.Child(ui, "MailAddr").AddComponent<InputField>();
            ui.AddComponent<OpinionGui>();
            return GuiManager.Instance.Open<OpinionGui>();
        }

        static string Send(App app, OpinionGui gui, string content, string mail)
        {
            App.Child(gui.gameObject, "Content").GetComponent<InputField>().text = content;
            App.Child(gui.gameObject, "MailAddr").GetComponent<InputField>().text = mail;
            var before = Toast.Instance.LastMessage;
            App.Tap(App.Child(gui.gameObject, "Summit"));
            app.RunUntil(() => Toast.Instance.LastMessage != before);
            return Toast.Instance.LastMessage;
        }

        [Fact]
        public void FeedbackIsKeptByTheServerWithItsUser()
        {
            using (var app = new App())
            {
                app.SignIn(Visitor);
                var gui = Opinion();
                Assert.Equal("提交成功", Send(app, gui, "地图上的厕所位置不对", "visitor@mail.example"));
                Assert.False(gui.IsOpened);
                var kept = app.Server.State.Questions.Single();
                Assert.Equal((2, "地图上的厕所位置不对", "visitor@mail.example"), (kept.UserId, kept.Content, kept.MailAddr));
            }
        }

        [Fact]
        public void AnEmptyFeedbackOrABadMailIsRefusedAndNothingIsKept()
        {
            using (var app = new App())
            {
                var gui = Opinion();
                Assert.Equal("发送内容不能为空", Send(app, gui, "", "visitor@mail.example"));
                Assert.Equal("邮箱格式不正确", Send(app, gui, "很好玩", "visitor#mail"));
                Assert.True(gui.IsOpened);
                Assert.Empty(app.Server.State.Questions);
            }
        }

        [Fact]
        public void WithoutNetworkTheStartShowsItsNoticesRetryGoesOnAndCancelQuits()
        {
            using (var app = new App(online: false))
            {
                var netError = App.Ui("NetErrorGui", "Retry", "Cancle");
                var check = new GameObject("CheckNetwork").AddComponent<CheckNetwork>();
                check.NetErrorGui = netError.AddComponent<NetErrorGui>();
                var startup = Startup();
                var loadError = startup.LoadErrorGuiGB;
                var checks = app.Events<CheckNetworkEvent>();
                var completed = app.Events<StartupCompleteEvent>();

                app.RunUntil(() => netError.activeSelf && loadError.activeSelf);
                Host.RunFrames(3);
                Assert.True(loadError.activeSelf);
                Assert.False(checks.Single().IsOK);

                app.SetOnline(true);
                App.Tap(App.Child(netError, "Retry"));
                App.Tap(App.Child(loadError, "Retry"));
                Assert.False(netError.activeSelf || loadError.activeSelf);
                app.RunUntil(() => completed.Count == 1, 20);
                Assert.True(checks.Last().IsOK);
                Assert.False(netError.activeSelf || loadError.activeSelf);

                App.Tap(App.Child(netError, "Cancle"));
                Assert.True(Application.QuitCalled);
            }
        }

        /// <summary>The start screen as the Startup scene holds it: background, logo, advert, countdown and its
        /// load-error notice.</summary>
        static StartupGui Startup()
        {
            var ui = App.Ui("StartupGui", "Bg/0", "Bg/1", "Bg/2/0", "Bg/2/1", "Bg/2/2", "Logo", "Panel", "Advertising", "Next", "Time");
            var startup = ui.AddComponent<StartupGui>();
            startup.Bg = App.Child(ui, "Bg");
            startup.Logo = App.Child(ui, "Logo").AddComponent<Image>();
            startup.Advertising = App.Child(ui, "Advertising").AddComponent<Image>();
            startup.NextBtn = App.Child(ui, "Next");
            startup.NextBtn.SetActive(false);
            startup.TimeText = App.Child(ui, "Time").AddComponent<Text>();
            startup.Time = 1;
            startup.LoadErrorGuiGB = App.Ui("LoadErrorGui", "Retry");
            startup.LoadErrorGuiGB.AddComponent<LoadErrorGui>();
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
                app.RunUntil(() => startup.NextBtn.activeSelf);
                Assert.False(startup.LoadErrorGuiGB.activeSelf);
                App.Tap(startup.Advertising.gameObject);
                Assert.Equal("https://promo.example/online/taxi-static/index.html", Application.OpenedUrls.Last());
                app.RunUntil(() => completed.Count == 1);
                Assert.Equal("1s", startup.TimeText.text);
            }
        }

        [Fact]
        public void WithGpsOffThePromptComesBackUntilItIsOnAtResume()
        {
            using (var app = new App())
            {
                var pop = App.Ui("ShowPopGui", "Message", "OkBtn", "CancelBtn");
                pop.AddComponent<ShowPopGui>();
                pop.SetActive(true);
                App.Child(pop, "Message").AddComponent<Text>();
                App.Child(pop, "OkBtn").AddComponent<Text>();
                App.Child(pop, "CancelBtn").AddComponent<Text>();
                var gps = new GameObject("CheckGps").AddComponent<CheckGps>();
                gps.showPopGui = pop.GetComponent<ShowPopGui>();
                var checks = app.Events<CheckGpsEvent>();
                Input.location.isEnabledByUser = false;
                try
                {
                    app.RunUntil(() => gps.showPopGui.IsOpened);
                    Assert.Equal("未开启GPS服务，请开启以便我们提供服务", App.Child(pop, "Message").GetComponent<Text>().text);
                    App.Tap(App.Child(pop, "OkBtn"));
                    Assert.True(gps.showPopGui.IsOpened);

                    Input.location.isEnabledByUser = true;
                    Host.Pause(true);
                    Host.Pause(false);
                    Assert.False(pop.activeSelf);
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
                var ui = App.Ui("LoadingGui", "Progress", "ProgressNum", "LoaindingText");
                var slider = App.Child(ui, "Progress").AddComponent<Slider>();
                var number = App.Child(ui, "ProgressNum").AddComponent<Text>();
                App.Child(ui, "LoaindingText").AddComponent<Text>();
                ui.AddComponent<LoadingGui>();
                ui.SetActive(true);
                var done = app.Events<CheckForUpdatesCompleteEvent>();
                app.RunUntil(() => done.Count == 1, 20);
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
                App.Child(ui, "FullScreen").AddComponent<QtButton>();
                var player = ui.AddComponent<QtVideoPlayer>();
                ui.SetActive(true);
                player.VideoPlayer.targetTexture = new RenderTexture(16, 16, 0);
                var ended = false;
                player.OnPlayerEnd = () => ended = true;

                player.SetUrl("Gulangyu");
                Assert.Equal("http://res.taldetec.example/files/Videos/Gulangyu.mp4", player.VideoPlayer.url);
                Assert.True(App.Child(ui, "PlayMask").activeSelf);
                App.Tap(App.Child(ui, "PlayBtn"));
                Assert.True(player.VideoPlayer.isPlaying);
                app.RunUntil(() => ended);
            }
        }

        [Fact]
        public void TheGuideEndsOnceAndTheVisitorHasARoleToCreate()
        {
            using (var app = new App())
            {
                var settings = app.Resolve<SettingService>();
                app.SignIn(Visitor);
                Assert.False(settings.IsGuideEnd);
                Assert.False(app.Await(app.Resolve<PersonalInfoService>().GetPersonalInfo()).Created);
                app.Publish(new EndGuideEvent());
                Assert.True(settings.IsGuideEnd);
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
                Assert.True(setting.EnableShake);
                vibrations = Handheld.VibrateCount;
                ShakeHelper.Instance.Shake();
                setting.EnableShake = false;
                ShakeHelper.Instance.Shake();
                Assert.Equal(vibrations + 1, Handheld.VibrateCount);
                data = HostSettings.DataPath;
            }

            using (var app = new App(dataPath: data))
            {
                Assert.False(app.Resolve<UserSettingController>().SingletonVM.EnableShake);
                ShakeHelper.Instance.Shake();
                Assert.Equal(vibrations + 1, Handheld.VibrateCount);
            }
        }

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
                var award = Award(app, "C0FFEE");
                var hints = app.Events<ShowHintCommand>();
                app.SignIn("13200000000");
                var view = App.Ui("IsAdministratorView", "CheckQRCode");
                var button = App.Child(view, "CheckQRCode");
                view.AddComponent<IsAdministratorView>();
                button.AddComponent<CheckQRCode>().View = view.GetComponent<IsAdministratorView>();
                view.SetActive(true);
                app.RunUntil(() => view.GetComponent<IsAdministratorView>().IsAdministrator?.IsAdministrator == true);
                Assert.True(button.activeSelf);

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
                    HostSettings.GalleryImage = null;
                }
                Assert.Equal("核销成功", hints[0].Message);
                Assert.True(award.IsUse);
            }
        }

        [Fact]
        public void AQRCodeThatIsNotAnUnusedAwardsIsRefusedAndAVisitorIsNoAdministrator()
        {
            using (var app = new App())
            {
                Award(app, "C0FFEE").IsUse = true;
                var hints = app.Events<ShowHintCommand>();
                var vm = MVVMKernelExtensions.CreateViewModel<IsAdministratorViewModel>();
                string Check(string text)
                {
                    vm.CheckQRCode.OnNext(new CheckQRCodeCommand { Sender = vm, Argument = text });
                    app.RunUntil(() => hints.Count > 0);
                    var message = hints[0].Message;
                    hints.Clear();
                    return message;
                }

                var answers = new List<bool>();
                vm.IsAdministratorProperty.Subscribe(answers.Add);
                app.SignIn(Visitor);
                vm.GetAdministrator.OnNext(new GetAdministratorCommand { Sender = vm });
                app.RunUntil(() => answers.Count == 1);
                Assert.False(answers[0]);
                Assert.Equal("没有核销权限", Check("{\"type\":1,\"code\":\"C0FFEE\"}"));

                app.SignIn("13200000000");
                Assert.Equal("不是奖品的二维码", Check("https://promo.example/online/taxi-static/index.html"));
                Assert.Equal("不是奖品的二维码", Check("{\"type\":1}"));
                Assert.Equal("不是奖品的二维码", Check(null));
                Assert.Equal("奖品不存在", Check("{\"type\":1,\"code\":\"BADC0DE\"}"));
                Assert.Equal("奖品已使用", Check("{\"type\":1,\"code\":\"C0FFEE\"}"));
            }
        }
    }
}
