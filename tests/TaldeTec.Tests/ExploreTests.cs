/*
 * Drives the exploring, AR, figure, backpack, sharing and home screens through the test App. Each
 * test builds the screens it needs in code, signs in or publishes the events a view would send,
 * runs the app until a condition holds, and then checks the UI, the events raised and the seeded
 * server's state. Nested screen subclasses replace Init and SetArgs, so opening them only records
 * the screen's name and arguments in the static Opened list. The tests that read that list clear
 * it first. HostSettings.Gps, Opened and the Instance singletons are shared across tests, and the
 * Kernel collection keeps xUnit from running its tests in parallel.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using cn.sharesdk.unity3d;
using Assets.Code.Common.SimpleClasses;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>
    /// Exploring, AR and figures against the seed of stubs/Server/data/explores.json and figures.json: the quiz at
    /// explore point 1 (two questions, A then B right), 郑成功 to wake at point 2 and at place 3 (figure 1), the tape at
    /// point 4, the history at point 10, lucky boxes from point 6 on.
    /// </summary>
    [Collection("Kernel")]
    public class ExploreTests
    {
        /// <summary>Screens opened through GuiManager where a prefab would be: the type's name and its args.</summary>
        private static readonly List<(string Screen, object[] Args)> Opened = new List<(string, object[])>();

        /// <summary>
        /// The nested class has the same name as the screen it derives from, so GetType().Name
        /// records the real screen's name that the assertions compare against. The four siblings
        /// below follow the same pattern.
        /// </summary>
        private class ExploreQuestionGui : FensaBex.TaldeTec.View.ExploreQuestionGui
        {
            /// <summary>
            /// Init is emptied, so none of the base screen's own setup runs when it opens.
            /// </summary>
            public override void Init() { }
            /// <summary>
            /// Only the type name and the args the screen was opened with are appended; the base
            /// screen's handling of the args is skipped.
            /// </summary>
            public override void SetArgs() { Opened.Add((GetType().Name, args)); }
        }

        private class ExploreARGui : TaldeTec.ExploreARGui
        {
            public override void Init() { }
            public override void SetArgs() { Opened.Add((GetType().Name, args)); }
        }

        private class ExploreTapGui : FensaBex.TaldeTec.View.ExploreTapGui
        {
            public override void Init() { }
            public override void SetArgs() { Opened.Add((GetType().Name, args)); }
        }

        private class LuckyBoxGui : FensaBex.TaldeTec.View.LuckyBoxGui
        {
            public override void Init() { }
            public override void SetArgs() { Opened.Add((GetType().Name, args)); }
        }

        /// <summary>
        /// This records the figure screen that opens when the map panel closes after a catch; its
        /// args are checked against the figure id, the place id and true.
        /// </summary>
        private class ShowFigureGui : FensaBex.TaldeTec.View.ShowFigureGui
        {
            public override void Init() { }
            public override void SetArgs() { Opened.Add((GetType().Name, args)); }
        }

        /// <summary>
        /// Awaits PlaceService for the seeded place with this id, passing true as the second
        /// argument; the result feeds CatchTheRole and ArContentGui.
        /// </summary>
        private static PlaceDto Place(App app, int id)
        {
            return app.Await(app.Resolve<PlaceService>().GetPlacesByPlaceId(id, true));
        }

        /// <summary>The end of the catch-the-role game as CharacterARGui ends it: the AR content played through, then back.</summary>
        private static void CatchTheRole(App app, PlaceDto place)
        {
            // The three args match how the scene test opens ArContentGui: the place followed by
            // two nulls. SetArgs is then called directly.
            var ar = new GameObject("ArContentGui").AddComponent<ArContentGui>();
            ar.args = new object[] { place, null, null };
            ar.SetArgs();
            // IsComplete is set before Back, so Back treats the content as played through. The
            // callers then wait for the user's grade to rise or for a map refresh.
            ar.IsComplete = true;
            ar.Back();
        }

        /// <summary>The catch-the-role game as ArContentGui instantiates it: the hints, the role's card and dialogue with their
        /// buttons, the close button, the models it sets out (the sphere to hit, the seed, the seed's sprite), and an effect
        /// and a role model for each of the code's four games.</summary>
        private static GameObject CharacterGame()
        {
            // Each string is a child path to create, and a suffix after a colon names a component
            // that path carries, such as Text or SphereCollider.
            // Part("Grade").GetComponent<Text>() later relies on this.
            var game = App.Screen("CharacterARGui", "Hand", "Arrow", "Hints/WakeupEventBG", "BgText:Text", "RolePlane/RoleImage:Image",
                "RolePlane/RoleName:Text", "RolePlane/TagName:Text", "RolePlane/RoleIntroduction:Text", "RolePlane/ContinueBtn",
                "RoleDialogPlane/RoleDialogImage:Image", "RoleDialogPlane/DialogContent:Text", "RoleDialogPlane/RoleDialogName:Image",
                "RoleDialogPlane/RoleDialogName/Label:Text", "RoleDialogPlane/DialogContinueBtn", "CloseArBtn",
                "ExploreRoleModels/SphereModel:SphereCollider", "ExploreRoleModels/Seed:Rigidbody", "ExploreRoleModels/SphereUI:SphereCollider",
                "ExploreRoleModels/SphereUI/Sprite");
            // Moved to the scene root with its local transform values kept, so it stands alone the
            // way a prefab does before it is instantiated.
            game.transform.SetParent(null, false);
            var character = game.AddComponent<CharacterARGui>();
            // Four("Ball") gives Ball0 to Ball3, one object for each of the four games, for each
            // of the four arrays assigned next.
            GameObject[] Four(string name) => Enumerable.Range(0, 4).Select(i => new GameObject(name + i)).ToArray();
            (character.BallEffects, character.SeedEffects, character.DisappearEffects, character.RoleModels) =
                (Four("Ball"), Four("SeedEffect"), Four("Disappear"), Four("Role"));
            // Activated only after the four arrays are assigned, so anything that runs on
            // activation already finds them filled.
            game.SetActive(true);
            return game;
        }

        /// <summary>
        /// Visits every place worth points by moving the GPS, plays the catch-the-role game where a
        /// place has it, and checks the panel, the points, the figure and the backpack. It then
        /// repeats a catch to show that no points are awarded twice.
        /// </summary>
        [Fact]
        public void ArrivingAtEachPlaceOfPointsRunsItsArTheCaughtRoleGivesThePointsOnceAndClosingThePanelOpensTheFigure()
        {
            // HostSettings.Gps is static and the app reacts to it, so the value is saved here and
            // put back in the finally block whatever the outcome.
            var gps = HostSettings.Gps;
            using (var app = new App())
            {
                try
                {
                    app.SignIn("13800000001");
                    // Opened is static and the event test also fills it, so it is emptied before
                    // the figure screen's record is read after each place.
                    Opened.Clear();
                    // The place's panel, the AR content with its game, the turn-the-phone prompt and the figure screen.
                    var panel = App.Screen<GradeDetailGui>("ExploreView/ExploreBtn", "EnsureView/EnsureBtn", "GradeView/CloseBtn",
                        "GradeView/SureBtn", "CloseBtn0", "IconImage:Image", "Grade:Text");
                    // Both icons are the same 1x1 sprite, so the arrival check that the panel
                    // shows the avatar holds whichever icon the panel picks.
                    var avatar = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
                    App.Wire(panel, "Icons", new[] { avatar, avatar });
                    GameObject Part(string name) => App.Child(panel.gameObject, name);
                    var ar = App.Screen<ArContentGui>();
                    // Registers the catch-the-role game under the name CharacterARGui in the AR
                    // screen's GameObjectRef. The test later looks for the game among the AR
                    // screen's children.
                    App.Wire(ar.GetComponent<GameObjectRef>(), "_names", new List<string> { "CharacterARGui" });
                    App.Wire(ar.GetComponent<GameObjectRef>(), "_gameObjects", new List<GameObject> { CharacterGame() });
                    // The landscape prompt and the recording figure screen are registered, so
                    // non-game places and the panel's close have screens to open.
                    var landscape = App.Screen<LandscapeGui>("Next", "Image:Image");
                    App.Screen<ShowFigureGui>();
                    // The game sets its models out under this root, and the loop takes its last
                    // child to find the models for the current place.
                    new GameObject("ExploreEventRoot");
                    app.StartMap();
                    // The map on screen, once it shows its markers: it has subscribed to the arrivals by then.
                    var levels = App.Map().Levels;
                    app.RunUntil(() => levels[0].Count > 0);

                    var user = app.Server.State.Users.Single(u => u.Phone == "13800000001");
                    var figures = app.Resolve<FigureService>();
                    // This is a running total of the grades of the places with the game. The
                    // server's grade must match it after each catch, and with the seeded places it
                    // ends at 4.
                    var points = 0;
                    // Only places with a grade above zero are visited, in the order the service
                    // returns them.
                    foreach (var place in app.Await(app.Resolve<PlaceService>().GetAllPlaces()).Where(p => p.PlaceGrade > 0).ToList())
                    {
                        // At the place (the GPS reports its longitude,latitude): the map opens its panel, with the points and
                        // the user's avatar, and the phone vibrates.
                        var vibrations = Handheld.VibrateCount;
                        // PosInUnityMap holds two comma-separated numbers, and the GPS gets them
                        // in swapped order. For example, "1.5,2.5" becomes {2.5, 1.5}.
                        var at = place.PosInUnityMap.Split(',').Select(double.Parse).ToArray();
                        HostSettings.Gps = new[] { at[1], at[0] };
                        // Both must hold before checking: the panel is open and its icon already
                        // shows the avatar.
                        app.RunUntil(() => panel.IsOpened && Part("IconImage").GetComponent<Image>().sprite == avatar);
                        // The grade text is the place's grade followed by 积分, so a grade of 1
                        // reads "1积分".
                        Assert.Equal(place.PlaceGrade + "积分", Part("Grade").GetComponent<Text>().text);
                        // Exactly one vibration per arrival, counted against the value read before
                        // the GPS moved.
                        Assert.Equal(vibrations + 1, Handheld.VibrateCount);

                        // ExploreBtn is tapped and then EnsureBtn, the choice followed by its
                        // confirmation.
                        App.Tap(Part("ExploreBtn"));
                        App.Tap(Part("EnsureBtn"));
                        // Places whose AR is the catch-the-role game are played through here; the
                        // others only reach the landscape prompt.
                        if (place.ARInteraction == ArContentGui.CharacterAR)
                        {
                            // The game sets out its models; the seed hits the sphere, as the physics engine reports it.
                            CharacterARGui game = null;
                            // The lambda assigns the game while it polls, so the first non-null
                            // find is kept for the steps below.
                            app.RunUntil(() => (game = ar.GetComponentInChildren<CharacterARGui>()) != null);
                            GameObject Game(string name) => App.Child(game.gameObject, name);
                            // The last child of ExploreEventRoot is the most recently added set of
                            // models, the one for this place, even if earlier places left theirs
                            // behind.
                            var models = GameObject.Find("ExploreEventRoot").transform.Cast<Transform>().Last();
                            // OnCollisionExit is non-public, so it is invoked by reflection. The
                            // Collision passed in has the sphere as its collider, the report the
                            // engine would give when the seed leaves the sphere.
                            typeof(CollisionObject).GetMethod("OnCollisionExit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(
                                models.Find("Seed").GetComponent<CollisionObject>(),
                                new object[] { new Collision { collider = models.Find("SphereModel").GetComponent<Collider>() } });

                            // The role's card shows the place's figure; its dialogue runs to the end, which completes the place.
                            app.RunUntil(() => Game("RolePlane").activeSelf);
                            // Single requires exactly one figure id for the place, and that
                            // figure's name and label must appear on the role's card.
                            var figure = app.Await(figures.GetFigure(app.Await(figures.GetFigureIdsByPlaceId(place.Id)).Single()));
                            Assert.Equal((figure.Name, figure.FigureLabel), (Game("RoleName").GetComponent<Text>().text, Game("TagName").GetComponent<Text>().text));
                            App.Tap(Game("ContinueBtn"));
                            var face = Game("RoleDialogImage").GetComponent<Image>();
                            // The loop ends when the dialogue's last tap closes the AR screen, so
                            // the number of turns follows the length of the dialogue.
                            while (ar.IsOpened)
                            {
                                // Each line shows with its speaker's picture; then the next tap.
                                app.RunUntil(() => face.color.a == 1);
                                Assert.NotEmpty(Game("DialogContent").GetComponent<Text>().text);
                                App.Tap(Game("DialogContinueBtn"));
                            }
                            // The server's grade must equal the running total, for example 1 after
                            // the first one-point place. The server must also count the place as
                            // completed.
                            points += place.PlaceGrade;
                            app.RunUntil(() => user.Grade == points && app.Server.State.IsCompleted(user, 1, place.Id));
                            // Catching the role also gives the user the place's figure.
                            Assert.True(app.Await(figures.GetIsAcquire(figure.Id)));
                        }
                        else
                        {
                            // The prompt before the place's AR scene (that scene is the test below).
                            Assert.True(landscape.IsOpened);
                        }

                        // The panel shows the points; closing it shows the figure obtained, or else the backpack.
                        Assert.True(Part("GradeView").activeSelf);
                        // Backpack events are collected from here on, so the single one expected
                        // for a non-game place comes from this close.
                        var backpacks = app.Events<GotoBackpackEvent>();
                        App.Tap(Part("CloseBtn"));
                        // Tapping the grade view's close button closes the whole panel.
                        Assert.False(panel.IsOpened);
                        if (place.ARInteraction == ArContentGui.CharacterAR)
                        {
                            var figure = app.Await(figures.GetFigureIdsByPlaceId(place.Id)).Single();
                            // The recording ShowFigureGui was the last screen opened, and its args
                            // are the figure id, the place id and true.
                            Assert.Equal(new object[] { figure, place.Id, true }, Opened.Last().Args);
                        }
                        else
                        {
                            // A place without the game opens no figure; closing leads to the
                            // backpack exactly once.
                            Assert.Single(backpacks);
                        }
                    }
                    Assert.Equal(4, points);
                    app.NoErrorLogged();

                    // The role caught again at a place: no more points.
                    var refreshes = app.Events<RreshMapPointInfoEvent_Receive>();
                    CatchTheRole(app, Place(app, 1));
                    app.RunUntil(() => refreshes.Count == 1);
                    // The grade is unchanged because a place already completed does not give its
                    // points twice.
                    Assert.Equal(points, user.Grade);
                }
                finally
                {
                    HostSettings.Gps = gps;
                }
            }
        }

        [Fact]
        public void APlaceWhoseArIsASceneTurnsThePhoneThenLoadsThatScene()
        {
            using (var app = new App())
            {
                app.SignIn("13800000001");
                // The prompt later gets a 9x16 texture for upright and a 16x9 texture for turned,
                // so the image's texture tells which pose is shown.
                var landscape = App.Screen<LandscapeGui>("Next", "Image:Image");
                (landscape.mVertical, landscape.mAcross) = (new Texture2D(9, 16), new Texture2D(16, 9));
                App.Screen<ArContentGui>();
                // Place 5's AR is a scene, so opening the AR screen shows the landscape prompt
                // instead and leaves ArContentGui closed.
                GuiManager.Instance.Open<ArContentGui>(Place(app, 5), null, null);
                Assert.True(landscape.IsOpened);
                Assert.False(GuiManager.Instance.GetGui("ArContentGui").IsOpened);
                // The user's NotFirstAR flag on the server must turn true after this open.
                app.RunUntil(() => app.Server.State.Users.Single(u => u.Phone == "13800000001").NotFirstAR);
                // The prompt shows the phone upright, then turned, and again.
                var image = App.Child(landscape.gameObject, "Image").GetComponent<UnityEngine.UI.Image>();
                // Each texture is awaited in turn, so the order upright, turned, upright is
                // required, not just that each appears.
                foreach (var shown in new[] { landscape.mVertical, landscape.mAcross, landscape.mVertical })
                {
                    app.RunUntil(() => image.sprite != null && image.sprite.texture == shown);
                }

                // Next loads ArPianoScene and closes the prompt. The scene service keeps the
                // place's id and grade, 5 and 1 with this seed.
                App.Tap(landscape.GetComponent<GameObjectRef>()["Next"]);
                app.RunUntil(() => SceneManager.GetSceneByName("ArPianoScene").isLoaded);
                Assert.False(landscape.IsOpened);
                Assert.Equal(5, LoadToARSceneService.Instance.PlaceId);
                Assert.Equal(1, LoadToARSceneService.Instance.PlaceGrade);
                app.NoErrorLogged();
            }
        }

        [Fact]
        public void AnExplorePointsEventOpensTheScreenOfItsType()
        {
            using (var app = new App())
            {
                Opened.Clear();
                // The four recording screens are registered, so opening them only adds entries to
                // Opened.
                App.Screen<ExploreQuestionGui>();
                App.Screen<ExploreARGui>();
                App.Screen<ExploreTapGui>();
                App.Screen<LuckyBoxGui>();
                var eventGui = App.Screen<ExploreEventGui>();
                // ExploreEventGui's view and that view's input text are wired by hand, since no
                // prefab supplies them.
                var view = eventGui.gameObject.AddComponent<ExploreEventMainView>();
                App.Wire(eventGui, "_view", view);
                App.Wire(view, "_FreshViewInput", eventGui.gameObject.AddComponent<UnityEngine.UI.Text>());

                // Point ids are opened in the order 1, 2, 4, 10, 6. Each open waits until
                // ExploreEventGui closes again, after it has handed on to the screen for the
                // point's type.
                foreach (var explore in new[] { 1, 2, 4, 10, 6 })
                {
                    GuiManager.Instance.Open<ExploreEventGui>(explore);
                    app.RunUntil(() => !eventGui.IsOpened);
                }

                // The role point 2 and the history point 10 both open ExploreARGui. Their
                // FreshExploreEvent's ExploreType tells them apart: 1 for the role and 2 for the
                // history. The quiz, the tape and the lucky box receive the bare point id.
                Assert.Equal(new[] { "ExploreQuestionGui", "ExploreARGui", "ExploreTapGui", "ExploreARGui", "LuckyBoxGui" },
                    Opened.Select(o => o.Screen));
                Assert.Equal(1, Opened[0].Args[0]);
                var person = (FreshExploreEvent)Opened[1].Args[0];
                Assert.Equal((2, 1, 1), (person.ExploreId, person.ExploreType, person.ExploreSubType));
                Assert.Equal(4, Opened[2].Args[0]);
                var history = (FreshExploreEvent)Opened[3].Args[0];
                Assert.Equal((10, 2, 1), (history.ExploreId, history.ExploreType, history.ExploreSubType));
                Assert.Equal(6, Opened[4].Args[0]);
            }
        }

        [Fact]
        public void TheQuizChecksEachAnswerThenCompletesThePointWhateverTheScore()
        {
            using (var app = new App())
            {
                app.SignIn("13800000001");
                // Before any point is loaded, the tip reads 第0/0问, zero of zero questions; waiting
                // for it shows the view model has started.
                var quiz = MVVMKernelExtensions.CreateViewModel<PlaceQuestionViewModel>();
                app.RunUntil(() => quiz.Tip == "第0/0问");
                // The options, as PlaceQuestionView hands on its answer views' view models.
                quiz.OptionAType1 = MVVMKernelExtensions.CreateViewModel<AnswerItemViewModel>();
                quiz.OptionBType1 = MVVMKernelExtensions.CreateViewModel<AnswerItemViewModel>();
                quiz.OptionAType2 = MVVMKernelExtensions.CreateViewModel<AnswerItemViewModel>();
                quiz.OptionBType2 = MVVMKernelExtensions.CreateViewModel<AnswerItemViewModel>();
                quiz.OptionCType2 = MVVMKernelExtensions.CreateViewModel<AnswerItemViewModel>();
                quiz.OptionDType2 = MVVMKernelExtensions.CreateViewModel<AnswerItemViewModel>();
                var states = app.Events<RefreshOptionStateEvent>();
                var refreshes = app.Events<RreshMapPointInfoEvent_Receive>();

                // As ExploreQuestionGui drives it: opened for point 1, then Next, an option, Next...
                app.Publish(new RefreshQuestionViewEvent { ExploreId = 1 });
                // After point 1 is opened, the tip moves to 0 of 2 questions and the greeting
                // dialog is set.
                app.RunUntil(() => quiz.Tip == "第0/2问");
                Assert.Equal("欢迎来到文化驿站，考官已经等候多时了。", quiz.DialogShow);

                // Each RefreshProcess moves one step: first the first question, then the second,
                // then the end.
                app.Publish(new RefreshProcess());
                Assert.Equal("鼓浪屿被称为什么之岛？", quiz.Question);
                // AnswserType 0 fills the two Type1 options, A and B; the second question uses the
                // four Type2 options, A to D.
                Assert.Equal(0, quiz.AnswserType);
                Assert.Equal("A.钢琴之岛", quiz.OptionAType1.Content);
                // OptionIndex 0, option A, is right for the first question: IsRight is 1 and the
                // dialog gives praise.
                app.Publish(new CheckRightEvent { OptionId = 0, OptionIndex = 0 });
                app.RunUntil(() => states.Count == 1);
                Assert.Equal(1, states[0].IsRight);
                Assert.StartsWith("真棒", quiz.DialogShow);

                app.Publish(new RefreshProcess());
                Assert.Equal("第2/2问", quiz.Tip);
                Assert.Equal("D.300米", quiz.OptionDType2.Content);
                // The same option A is wrong for the second question, so IsRight is 0.
                app.Publish(new CheckRightEvent { OptionId = 0, OptionIndex = 0 });
                app.RunUntil(() => states.Count == 2);
                Assert.Equal(0, states[1].IsRight);
                Assert.StartsWith("答错了", quiz.DialogShow);

                // After the last question the point completes with one of two answered right,
                // shown as 1/2. The map is refreshed and figure 3 is acquired, whatever the score.
                app.Publish(new RefreshProcess());
                app.RunUntil(() => refreshes.Count == 1);
                Assert.Equal("你答对了1/2题目", quiz.EndTip);
                Assert.True(quiz.IsComplete);
                Assert.True(app.Await(app.Resolve<FigureService>().GetIsAcquire(3)));
            }
        }

        [Fact]
        public void TheArPointsGiveTheirRoleDialogAndHistoryAndTheTapeItsAudioAndEachCompletesItsPoint()
        {
            using (var app = new App())
            {
                app.SignIn("13800000001");
                var roles = app.Events<ExploreRoleItemEvent_Receive>();
                var dialogs = app.Events<ExploreRoleDialogItemsEvent_Receive>();
                var histories = app.Events<ExploreHistoryEvent_Receive>();
                var refreshes = app.Events<RreshMapPointInfoEvent_Receive>();

                // As ExploreARGui and its role and history items ask for them.
                app.Publish(new ExploreRoleItemEvent_Send { ExploreId = 2 });
                app.Publish(new ExploreRoleDialogItemsEvent_Send { ExploreId = 2 });
                app.Publish(new ExploreHistoryEvent_Send { ExploreId = 10 });
                // The wait needs one reply to each of the three requests, in any order.
                app.RunUntil(() => roles.Count == 1 && dialogs.Count == 1 && histories.Count == 1);
                Assert.Equal("郑成功", roles[0].RoleItem.Name);
                // The dialog lines' RoleId goes 0, 1, 0, changing speaker on each line.
                Assert.Equal(new[] { 0, 1, 0 }, dialogs[0].RoleDialogItems.Select(d => d.RoleId));
                Assert.Equal(3, histories[0].HistoryItem.Star);
                // Completing point 2 on route 1 brings the first map refresh; the tape brings the
                // second later.
                app.Publish(new ExploreCompleteEvent_Send { ExploreId = 2, RouteId = 1 });
                app.RunUntil(() => refreshes.Count == 1);

                // The tape's screen as its prefab holds it: once the user listens, the tape's audio plays to its end and
                // the tape goes to the pocket.
                var tape = App.Screen<FensaBex.TaldeTec.View.ExploreTapGui>("Say:Text", "TapPanel", "RolePanel", "Light", "ReadyToPlay",
                    "PlayBtn:Image", "Player:Image", "Time:Text", "AudioName:Text", "Pocket", "NoteShow", "Note_0", "Note_1", "ListenBtn",
                    "CloseBtn", "Tape");
                // An AudioHelper is placed on the screen's own object, and it is later read for
                // IsPlaying.
                tape.gameObject.AddComponent<AudioHelper>();
                App.Child(tape.gameObject, "Player").AddComponent<RectTransform>();
                App.Child(tape.gameObject, "AudioName").AddComponent<RectTransform>();
                var buttons = new Texture2D(1, 1);
                // Two sprites for the play button, one per name, in the order play then pause.
                App.Wire(tape, "_playBtnSprites", new[] { "Play", "Pause" }.Select(_ => Sprite.Create(buttons, new Rect(0, 0, 1, 1), Vector2.zero)).ToArray());
                App.Wire(tape, "_view", App.Child(tape.gameObject, "Tape").AddComponent<TapView>());
                GuiManager.Instance.Open<FensaBex.TaldeTec.View.ExploreTapGui>(4);
                // Listening starts the audio. The test then waits for it to play, and for the tape
                // to complete point 4 and close its screen.
                App.Tap(App.Child(tape.gameObject, "ListenBtn"));
                var audio = tape.GetComponent<AudioHelper>();
                app.RunUntil(() => audio.IsPlaying);
                app.RunUntil(() => refreshes.Count == 2 && !tape.IsOpened);
                app.NoErrorLogged();

                var user = app.Server.State.Users.Single(u => u.Phone == "13800000001");
                // The user's completed points on the server, sorted: 2 from the explicit
                // completion and 4 from the tape.
                Assert.Equal(new[] { 2, 4 }, app.Server.State.CompletedExplores[user.Id].OrderBy(e => e));
                var figures = app.Resolve<FigureService>();
                Assert.True(app.Await(figures.GetIsAcquire(1)));
                Assert.True(app.Await(figures.GetIsAcquire(4)));
            }
        }

        [Fact]
        public void AnObtainedFigureShowsItsCardAndRelationsAndAHintOnlyForARelationNotAcquired()
        {
            using (var app = new App())
            {
                app.SignIn("13800000001");
                // Catching the role at place 3 acquires figure 1 and gives one point; the grade
                // check awaits it.
                CatchTheRole(app, Place(app, 3));
                app.RunUntil(() => app.Server.State.Users.Single(u => u.Phone == "13800000001").Grade == 1);
                var figures = app.Resolve<FigureService>();
                var hints = app.Events<ShowFigureHintEvent>();
                var shown = app.Events<ShowFigureEvent>();
                var missing = app.Events<ShowFigureRelationEvent>();

                // As FigureGuiView loads the card of point 2 and shows it.
                var card = MVVMKernelExtensions.CreateViewModel<FigureGuiViewModel>();
                // GetFigureList(2) raises one hint with the figure's name and fills the current
                // relations.
                Assert.True(app.Await(figures.GetFigureList(2)));
                Assert.Equal("郑成功", hints.Single()._name);
                Assert.Equal(new[] { "陈永华", "日光岩种子" }, figures.CurrentFigureRelations.Select(r => r.Name));
                // The command is sent as the view would send it; the card then shows the figure
                // loaded above.
                card.GetFigure.OnNext(new GetFigureCommand { Sender = card });
                Assert.Equal(("郑成功", "民族英雄"), (card.Name, card.FigureLabel));
                Assert.Equal(FigureType.Person, shown.Single()._figureType);
                // A point without a figure gives no hint.
                Assert.True(app.Await(figures.GetFigureList(6)));
                // Point 6 loads with no figure, so the hint count stays at one.
                Assert.Single(hints);

                // A relation tapped: only one not acquired yet says so.
                app.Publish(new ClickFigureRelationEvent { FigureRelationId = 6 });
                // Figure 6 is not acquired yet, so clicking it raises one missing-relation event.
                app.RunUntil(() => missing.Count == 1);
                // Catching the role at place 1 acquires figure 6.
                CatchTheRole(app, Place(app, 1));
                app.RunUntil(() => app.Await(figures.GetIsAcquire(6)));
                app.Publish(new ClickFigureRelationEvent { FigureRelationId = 6 });
                app.Publish(new ClickFigureRelationEvent { FigureRelationId = 2 });
                app.RunUntil(() => missing.Count == 2);
                // The await lets the click on 2 finish. Had the now-acquired 6 also raised an
                // event, the count would have reached 2 before the click on 2 and would stand at 3
                // here.
                app.Await(figures.GetIsAcquire(2));
                Assert.Equal(2, missing.Count);

                // The show-figure screen, as ShowFigureGui asks for figure 1.
                var full = MVVMKernelExtensions.CreateViewModel<ShowFigureGuiViewModel>();
                // The screen asks for figure 1 through the command's Argument.
                full.GetFigure.OnNext(new GetFigureCommand { Sender = full, Argument = 1 });
                app.RunUntil(() => full.Name == "郑成功");
                Assert.Equal(("figure1_detail.png", "figure1_share.png", "120,860"), (full.IconName, full.ShareImage, full.ShareDatePos));
            }
        }

        [Fact]
        public void TheBackpackCountsAndSortsTheFiguresByTabAndOnlyAnObtainedOneCanBeMarkedSeen()
        {
            using (var app = new App())
            {
                app.SignIn("13800000001");
                // Figure 1 is the only figure obtained when the backpack opens.
                CatchTheRole(app, Place(app, 3));
                app.RunUntil(() => app.Server.State.Users.Single(u => u.Phone == "13800000001").Grade == 1);
                var footerDots = app.Events<SetFooterBackRedPointEvent>();
                var shopDots = app.Events<ShopRedPointEvent>();

                var backpack = MVVMKernelExtensions.CreateViewModel<KnapsacksViewModel>();
                // KnapsackTop is cast to int for the command's argument. All loads every figure
                // and raises one shop dot event.
                backpack.GetKnapsacks.OnNext(new GetKnapsacksCommand { Sender = backpack, Argument = (int)KnapsackTop.All });
                app.RunUntil(() => shopDots.Count == 1);
                // The sums read obtained over total: 1 of 8 in all, 1 of 4 people and 0 of 4
                // seeds.
                Assert.Equal(("(1/8)", "(1/4)", "(0/4)"), (backpack.AllSum, backpack.PersonSum, backpack.SeedNum));
                // The obtained person is not yet marked seen, so the person flag and the footer
                // dot are on. No seed is obtained, so the seed flag is off.
                Assert.True(backpack.HasPersonNoCheck);
                Assert.False(backpack.HasSeedNotCheck);
                Assert.True(footerDots.Single().IsActive);
                Assert.True(shopDots.Single().ShowRedPoint);
                Assert.Equal(8, backpack.FigureItems.Count);
                // The obtained figure comes first in the list.
                Assert.Equal("郑成功", backpack.FigureItems[0].Name);

                // Switching tabs needs no wait: the seed tab holds four items right away.
                backpack.ChangeFigures.OnNext(new ChangeFiguresCommand { Sender = backpack, Argument = (int)KnapsackTop.Seed });
                Assert.Equal(4, backpack.FigureItems.Count);
                var seed = backpack.FigureItems[0];
                // Marking a seed that is not obtained has no effect; it is still unchecked after
                // the reload.
                seed.SetCheck.OnNext(new SetCheckCommand { Sender = seed, Argument = seed.FigureId });
                backpack.ChangeFigures.OnNext(new ChangeFiguresCommand { Sender = backpack, Argument = (int)KnapsackTop.Person });
                var person = backpack.FigureItems.Single(i => i.IsObtain);
                // Only the obtained person can be marked, and the wait is for its IsCheck.
                person.SetCheck.OnNext(new SetCheckCommand { Sender = person, Argument = person.FigureId });
                app.RunUntil(() => person.IsCheck);

                // Reloading All raises the second shop dot event. With the person now seen, the
                // person flag and the footer dot are off.
                backpack.GetKnapsacks.OnNext(new GetKnapsacksCommand { Sender = backpack, Argument = (int)KnapsackTop.All });
                app.RunUntil(() => shopDots.Count == 2);
                Assert.False(backpack.HasPersonNoCheck);
                Assert.False(footerDots.Last().IsActive);
                Assert.False(seed.IsCheck);
                // The server holds checked figures for one user only, and that set is just figure
                // 1.
                Assert.Equal(new[] { 1 }, app.Server.State.CheckedFigures.Single().Value);

                // The main route's figures, as the route backpack shows them.
                var route = MVVMKernelExtensions.CreateViewModel<PathKnapsacksViewModel>();
                // The route backpack loads when it is created; its three figures are 1, 2 and 8,
                // and only 1 is obtained.
                app.RunUntil(() => route.FigureItems.Count == 3);
                Assert.Equal(new[] { 1, 2, 8 }, route.FigureItems.Select(i => i.FigureId).OrderBy(i => i));
                Assert.True(route.FigureItems.Single(i => i.FigureId == 1).IsObtain);
            }
        }

        [Fact]
        public void AFigureCardOrAScreenshotIsSharedToThePlatformChosen()
        {
            using (var app = new App())
            {
                var share = MVVMKernelExtensions.CreateViewModel<ShareMainViewModel>();
                // Sharing to WeChat from the share panel ends with the success toast and a
                // screenshot file at the capture service's path.
                share.ShareWX.OnNext(new ShareWXCommand { Sender = share });
                app.RunUntil(() => app.Toasted == "分享成功");
                Assert.True(System.IO.File.Exists(CaptureScreenService.Instance.PathForFile("ScreenShot.png")));

                var shared = 0;
                var third = new GameObject("ThirdShareGui").AddComponent<ThirdShareGui>();
                // Counts success callbacks; exactly one is expected.
                third.shareSuccess += () => shared++;
                // The platforms are listed, then QZone is passed to InitData, with
                // figure1_share.png among the common args.
                third.SetPlatformType(new List<PlatformType> { PlatformType.WeChat, PlatformType.QQ, PlatformType.SinaWeibo });
                third.SetCommonArgs(2, "", "", "", "", "", "", "figure1_share.png", "", "", "");
                third.InitData(PlatformType.QZone);
                third.PlayShare();
                app.RunUntil(() => shared == 1);
                // After the success, the share service's ShareSuccess callback is back to null.
                Assert.Null(ShareService.Instance.ShareSuccess);
            }
        }

        /// <summary>The AR camera's image targets, as the AR scene holds them: set 1 (videos) and set 2 (the sand table).</summary>
        private static (ImageTargetController Video, ImageTargetController Sand) Targets()
        {
            // Each target is a new GameObject named after its image, with ImageName set to the
            // same string.
            ImageTargetController Target(string image)
            {
                var target = new GameObject(image).AddComponent<ImageTargetController>();
                target.ImageName = image;
                return target;
            }

            var targets = (Target("ArMv"), Target("SandTable1"));
            // The helper's object is created inactive and activated only after both arrays are
            // set, so its activation code sees the targets.
            var help = new GameObject("ImageTargets");
            help.SetActive(false);
            var helper = help.AddComponent<ImageTargetsHelp>();
            helper.arController1 = new[] { targets.Item1 };
            helper.arController2 = new[] { targets.Item2 };
            help.SetActive(true);
            return targets;
        }

        [Fact]
        public void TheSandTableShowsItsIntroOnceThenThePlaceOfATargetWithItsImageAndPlaysItsNarration()
        {
            using (var app = new App())
            {
                var targets = Targets();
                var sand = App.Screen<SandTableGui>("Scan", "ScanFrame:RectTransform", "ScanLine:RectTransform", "UsingHelp",
                    "LackPermission", "PlaceIntroduce", "PlaceName:Text", "PlaceImage:Image", "IntroductionText:Text",
                    "Music", "Play", "Pause", "Process:Image", "Back", "Info", "CloseHelp", "CloseView");
                var refs = sand.GetComponent<GameObjectRef>();
                GuiManager.Instance.Open<SandTableGui>();
                // On the first open the usage help shows and the scan camera is on.
                Assert.True(refs["UsingHelp"].activeSelf);
                Assert.True(CameraHelper.Instance.ScanCamera.gameObject.activeSelf);
                App.Tap(refs["CloseHelp"]);
                // The page's places come from the server; a target is looked up in them.
                var loaded = typeof(SandTableGui).GetField("_sandTablePlaces", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                app.RunUntil(() => loaded.GetValue(sand) != null);

                // Tracking the sand target shows its place's name, intro text and image, and hides
                // the scan frame.
                targets.Sand.Track(true);
                app.RunUntil(() => refs["PlaceIntroduce"].activeSelf && refs["PlaceImage"].GetComponent<UnityEngine.UI.Image>().sprite != null);
                Assert.Equal("日光岩", refs["PlaceName"].GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("日光岩沙盘", refs["IntroductionText"].GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(refs["Scan"].activeSelf);
                // Music starts the narration, and Play shows while it plays.
                App.Tap(refs["Music"]);
                Assert.True(refs["Play"].activeSelf);
                // The narration comes from the resource server, plays on, and at its end the button turns back.
                var process = refs["Process"].GetComponent<UnityEngine.UI.Image>();
                // The fill rises above zero as the narration plays, and Play hides again when it
                // ends.
                app.RunUntil(() => process.fillAmount > 0);
                app.RunUntil(() => !refs["Play"].activeSelf);
                app.NoErrorLogged();
                App.Tap(refs["CloseView"]);
                Assert.False(refs["PlaceIntroduce"].activeSelf);

                // Back turns the scan camera off. Opening again skips the help, which shows only
                // the first time.
                App.Tap(refs["Back"]);
                Assert.False(CameraHelper.Instance.ScanCamera.gameObject.activeSelf);
                GuiManager.Instance.Open<SandTableGui>();
                Assert.False(refs["UsingHelp"].activeSelf);
            }
        }

        [Fact]
        public void TheScanPlaysTheVideoOfATargetFoundUntilItIsLostAndTheModelPlaysItsAnimations()
        {
            using (var app = new App())
            {
                new GameObject("ExploreEventRoot");
                var videoGo = new GameObject("ArVideo");
                // The video object stays inactive while the player and both canvases are wired,
                // and is then activated.
                videoGo.SetActive(false);
                var player = videoGo.AddComponent<UnityEngine.Video.VideoPlayer>();
                var video = videoGo.AddComponent<ArVideoController>();
                App.Wire(video, "_videoPlayer", player);
                // Each canvas is a quad under its own Pos parent. The player's target renderer
                // ends up as the second canvas's, the last one assigned.
                foreach (var canvas in new[] { "PointVideoCanvas", "PointVideoCanvas2" })
                {
                    var quad = new GameObject(canvas);
                    quad.transform.SetParent(new GameObject(canvas + "Pos").transform, false);
                    player.targetMaterialRenderer = quad.AddComponent<MeshRenderer>();
                    App.Wire(video, canvas, quad);
                }
                videoGo.SetActive(true);
                var targets = Targets();

                var scan = App.Screen<ScanGui>("Back");
                var modes = app.Events<ExitArScanMode>();
                GuiManager.Instance.Open<ScanGui>();
                Assert.True(CameraHelper.Instance.ScanCamera.gameObject.activeSelf);
                var frame = Time.frameCount;
                // Two frames pass after the scan opens before a target is tracked, counted from
                // Time.frameCount.
                app.RunUntil(() => Time.frameCount > frame + 1);
                // While the target is found, the video named after its image plays; once it is
                // lost, the video stops.
                targets.Video.Track(true);
                Assert.True(video.IsPlaying && player.isPlaying);
                Assert.EndsWith("/Videos/ArMv.mp4", player.url);
                targets.Video.Track(false);
                Assert.False(video.IsPlaying);

                // Back raises one ExitArScanMode event and turns the scan camera off.
                App.Tap(scan.GetComponent<GameObjectRef>()["Back"]);
                Assert.Single(modes);
                Assert.False(CameraHelper.Instance.ScanCamera.gameObject.activeSelf);

                // A model with an Animator has three animations, named through GetAniName, and
                // ScissorsHand can be played on it.
                var model = new GameObject("linqiaozhi");
                model.AddComponent<Animator>();
                var display = model.AddComponent<ModelDisplay>();
                Assert.True(display.HasAnimation);
                Assert.Equal(new[] { "站立", "剪刀手", "立正" }, display.AniList.Select(display.GetAniName));
                display.PlayAni(AniNameDefine.ScissorsHand);
            }
        }

        [Fact]
        public void TheHomeScreensAdvertOpensTheSponsorsPageItsScanButtonSwapsTheScanInAndItsTabsOpenTheirPanels()
        {
            using (var app = new App())
            {
                var scan = App.Screen<ScanGui>("Back");
                var main = App.Home();
                GameObject Part(string name) => App.Child(main.gameObject, name);
                GuiManager.Instance.Open<MainGui>();
                // The footer's drag area is 1100 of the design's units high on this screen, of the design's ratio.
                Assert.InRange(Part("FooterDag").GetComponent<RectTransform>().sizeDelta.y, 1099, 1100);

                // Only URLs opened after this count are compared, and the advert opens exactly
                // one.
                var urls = Application.OpenedUrls.Count;
                App.Tap(Part("AdBtn"));
                Assert.Equal(new[] { "https://sponsor.example/newarea.html" }, Application.OpenedUrls.Skip(urls));

                // The scan button swaps the screens: scan opens and home closes, and Back restores
                // both.
                App.Tap(Part("ScanBtn"));
                Assert.True(scan.IsOpened);
                Assert.False(main.IsOpened);
                App.Tap(scan.GetComponent<GameObjectRef>()["Back"]);
                Assert.False(scan.IsOpened);
                Assert.True(main.IsOpened);

                // The footer opens on the backpack; each tab opens its panel in its place and closes the last one.
                FooterPanel Panel(string tab) => App.Child(main.gameObject, tab + "Panel").GetComponentInChildren<FooterPanel>(true);
                Assert.True(Panel("BackpackBtn").IsOpened);
                // Tabs are tapped in this order, ending on the backpack again. Before each tap
                // exactly one footer panel is open, and after the tap it must be closed and
                // inactive.
                foreach (var tab in new[] { "ServeBtn", "ShopBtn", "MineBtn", "BackpackBtn" })
                {
                    var last = main.GetComponentsInChildren<FooterPanel>().Single(p => p.IsOpened);
                    App.Tap(Part(tab));
                    Assert.True(Panel(tab).IsOpened && Panel(tab).gameObject.activeInHierarchy);
                    Assert.False(last.IsOpened || last.gameObject.activeInHierarchy);
                }
                app.NoErrorLogged();
                // The shop's list fills the full panel, 1120 high, but its header and tabs.
                Assert.InRange(App.Child(Panel("ShopBtn").gameObject, "TableView").GetComponent<RectTransform>().sizeDelta.y, 957, 958);
            }
        }
    }
}
