using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using Server;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>The tests that boot the kernel share this collection: the kernel is one static object.</summary>
    [CollectionDefinition("Kernel", DisableParallelization = true)]
    public class KernelCollection
    {
    }

    /// <summary>
    /// The app as the Player starts it, against a server stand-in of its own on a free port, with a fresh
    /// data folder: the kernel is loaded when the constructor returns.
    /// </summary>
    public sealed class App : IDisposable
    {
        public readonly ServerInstance Server;

        /// <param name="online">false: the servers cannot be reached until SetOnline(true).</param>
        /// <param name="dataPath">the data folder of an earlier run, to start again from it.</param>
        public App(bool online = true, string dataPath = null)
        {
            Application.logMessageReceived += OnLog;
            Server = ServerHost.Start();
            SetOnline(online);
            HostSettings.DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "taldetec-tests", Path.GetRandomFileName());
            Host.Reset();
            global::Player.Player.Boot();
            RunUntil(() => uFrameKernel.IsKernelLoaded);
            // The toast as the scene holds it, with its text.
            var toast = new GameObject("Toast").AddComponent<FensaBex.Common.Toast>();
            UnityEngine.Object.DontDestroyOnLoad(toast.gameObject);
            _toast = new GameObject("Text").AddComponent<Text>();
            Wire(toast, "_text", _toast);
            // The page header's prefab: its title, its Back button and its two looks.
            Prefab<GuiHeader>("Title:Text", "BackBtn", "Type01", "Type02");
        }

        private readonly Text _toast;

        private readonly List<string> _errors = new List<string>();

        /// <summary>Fails with the errors of the engine's log since the start, if there are any.</summary>
        public void NoErrorLogged()
        {
            lock (_errors) Assert.True(_errors.Count == 0, string.Join("\n", _errors));
        }

        private void OnLog(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Error || type == LogType.Exception) lock (_errors) _errors.Add(condition);
        }

        /// <summary>The toast's message, as the user reads it.</summary>
        public string Toasted => _toast.text;

        /// <summary>Routes the hosts that the code names to this app's server, or to a closed port.</summary>
        public void SetOnline(bool online)
        {
            var target = online ? Server.BaseUrl : "http://127.0.0.1:9";
            HostSettings.HostMap = HostSettings.ParseHostMap("*.example=" + target + ";cli.im=" + target);
        }

        /// <summary>A scene object as a prefab would hold it, made inactive: a GameObjectRef and a child for each name
        /// (given "A/B", B under A). Add the components the code expects, then activate it.</summary>
        public static GameObject Ui(string name, params string[] children)
        {
            var root = new GameObject(name);
            root.SetActive(false);
            root.AddComponent<RectTransform>();
            root.AddComponent<FensaBex.TaldeTec.View.GameObjectRef>();
            foreach (var path in children)
            {
                var parent = root.transform;
                foreach (var part in path.Split('/'))
                {
                    var child = parent.Find(part);
                    if (child == null)
                    {
                        child = new GameObject(part).transform;
                        child.SetParent(parent, false);
                    }
                    parent = child;
                }
            }
            return root;
        }

        /// <summary>The prefab of T under the Canvas, where GuiManager finds screens: a child per part name, with the UI
        /// component named after a colon ("Image:Image", "Next/Label:Text"). It stays inactive until opened. A Canvas,
        /// with its RectTransform, is made if there is none.</summary>
        public static T Screen<T>(params string[] parts) where T : Component
        {
            return Screen(typeof(T).Name, parts).AddComponent<T>();
        }

        /// <summary>Screen&lt;T&gt;'s object, for the caller to add the screen's components.</summary>
        public static GameObject Screen(string name, params string[] parts)
        {
            var screen = Build(name, parts);
            screen.transform.SetParent((GameObject.Find("Canvas") ?? new GameObject("Canvas", typeof(RectTransform))).transform, false);
            return screen;
        }

        /// <summary>The prefab of T, built as Screen builds a screen, where the app's Resources folder holds it.</summary>
        public static T Prefab<T>(params string[] parts) where T : Component
        {
            var prefab = Build(typeof(T).Name, parts);
            Resources.Put(typeof(T).Name, prefab);
            return prefab.AddComponent<T>();
        }

        private static GameObject Build(string name, string[] parts)
        {
            var screen = Ui(name, parts.Select(p => p.Split(':')[0]).ToArray());
            var ui = typeof(UnityEngine.UI.Image).Assembly;
            foreach (var part in parts.Select(p => p.Split(':')).Where(p => p.Length > 1))
            {
                Child(screen, part[0].Split('/').Last()).AddComponent(ui.GetType("UnityEngine.UI." + part[1]) ?? ui.GetType("UnityEngine." + part[1], true));
            }
            return screen;
        }

        /// <summary>Sets a field that the prefab's inspector sets; a name the type does not have fails the test.</summary>
        public static void Wire(object target, string field, object value)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var info = type.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (info != null)
                {
                    info.SetValue(target, value);
                    return;
                }
            }
            Assert.Fail(target.GetType().Name + " has no field " + field);
        }

        /// <summary>The child of that name anywhere under the object.</summary>
        public static GameObject Child(GameObject root, string name)
        {
            return root.GetComponent<FensaBex.TaldeTec.View.GameObjectRef>()[name];
        }

        /// <summary>A tap on the object, as the EventSystem hands it to each of its click handlers.</summary>
        public static void Tap(GameObject target)
        {
            foreach (var handler in target.GetComponents<UnityEngine.EventSystems.IPointerClickHandler>())
            {
                handler.OnPointerClick(null);
            }
        }

        public T Resolve<T>() where T : class
        {
            return uFrameKernel.Container.Resolve<T>();
        }

        /// <summary>Every event of that type published from now on.</summary>
        public List<T> Events<T>()
        {
            var events = new List<T>();
            uFrameKernel.EventAggregator.GetEvent<T>().Subscribe(events.Add);
            return events;
        }

        public void Publish<T>(T evt)
        {
            uFrameKernel.EventAggregator.Publish(evt);
        }

        /// <summary>Runs frames until the condition holds; fails the test after the time given.</summary>
        public void RunUntil(Func<bool> condition, double seconds = 10)
        {
            Assert.True(Host.RunUntil(condition, seconds), "timed out");
        }

        /// <summary>Runs frames until the task ends, and hands back its result.</summary>
        public T Await<T>(Task<T> task)
        {
            RunUntil(() => task.IsCompleted);
            return task.Result;
        }

        /// <summary>The network check as the start-up screen publishes it; then the map is set up and the GPS read.</summary>
        public MapService StartMap()
        {
            Publish(new CheckNetworkEvent { IsOK = true });
            var map = MapService.Instance;
            RunUntil(() => map.placeDtos != null && map.UserMapPos != Vector2.zero);
            return map;
        }

        /// <summary>The map's prefab as MainGui instantiates it: three grounds under the scroll area, the pop-up, the
        /// user's marker, a marker list per level whose first child is the marker, and a route drawing. It sets
        /// itself up over the next frames: its markers show once it hears the map's events.</summary>
        public static (MapControl Map, ItemList[] Levels) Map()
        {
            var root = Ui("MapControl", "mapScrollRect/mapContent/mapGround1/Center", "mapContent/mapGround2/Center",
                "mapContent/mapGround3/Center", "instructionPop", "userLocation", "radar");
            GameObject Part(string name) => Child(root, name);
            foreach (var name in new[] { "mapScrollRect", "mapContent", "userLocation" }) Part(name).AddComponent<RectTransform>();
            Part("mapScrollRect").AddComponent<ScrollRect>();
            Part("mapContent").AddComponent<BoxCollider>();
            Part("instructionPop").AddComponent<InstructionPop>();
            Wire(root.AddComponent<MapPointScale>(), "_mMapParent", Part("mapContent").transform);
            var map = root.AddComponent<MapControl>();
            var levels = new ItemList[3];
            var toilets = new List<GameObject>();
            for (var i = 0; i < 3; i++)
            {
                var marker = Ui("Marker", "Name", "NameText", "NoComplete", "Complete", "PlaceNoComplete", "PlaceComplete",
                    "Together", "TogetherNum", "FrameName", "FrameName1", "ExploreEffect");
                foreach (var text in new[] { "Name", "NameText", "TogetherNum" }) Child(marker, text).AddComponent<Text>();
                foreach (var image in new[] { "NoComplete", "Complete", "PlaceNoComplete", "PlaceComplete", "FrameName", "FrameName1" })
                    Child(marker, image).AddComponent<Image>();
                levels[i] = new GameObject("Places" + i).AddComponent<ItemList>();
                levels[i].transform.SetParent(Part("mapGround" + (i + 1)).transform, false);
                marker.transform.SetParent(levels[i].transform, false);
                toilets.Add(new GameObject("Toilets" + i));
            }
            Wire(map, "_mMapPosStateList", levels.ToList());
            Wire(map, "_mOtherPlace", toilets);
            var route = Ui("Route", "Center");
            route.transform.SetParent(Part("mapGround1").transform, false);
            route.AddComponent<RouteTextureLoad>();
            map._mRouteList = new List<ItemRouteList> { route.AddComponent<ItemRouteList>() };
            root.SetActive(true);
            return (map, levels);
        }

        /// <summary>The home screen's prefab, with what MainGui.Init reads: its buttons and panels, the drag areas, the
        /// footer with its four tabs, and the prefabs it instantiates: the map (inactive), the public places' list (its
        /// tabs, the underline and two lists, each a scroll view whose content holds the row template with its name and
        /// distance), the header tabs. The footer's panels are prefabs of their own, where the app's Resources folder
        /// holds them.</summary>
        public static MainGui Home()
        {
            var main = Screen<MainGui>("FunctionBtn", "FooterDag:RectTransform", "Stretchable:RectTransform", "Header",
                "Arrow", "ScenicSpotListsBtn", "PublicPlaceFooter", "SiderBtns", "VoiceIcon", "FunctionRoot",
                "PPlaceBottomList:RectTransform", "MapRoot", "UserCenterEntry", "UserCenterEntry/UserIcon:Image", "MessageCenterEntry",
                "MessageCenterEntry/NewMessageDot", "LocateBtn", "ScanBtn", "SandTableBtn", "AdBtn", "SettingBtn", "GuideHeaderListPlane");
            GameObject Part(string name) => Child(main.gameObject, name);
            // The user's icon and the new messages' dot, on their entries.
            main.UserIconView = Part("UserCenterEntry").AddComponent<UserIconView>();
            Wire(main.UserIconView, "_IconImage", Part("UserIcon").GetComponent<Image>());
            main.NewMessageView = Part("MessageCenterEntry").AddComponent<NewMessageView>();
            Wire(main.NewMessageView, "_NewMessageHint", Part("NewMessageDot").AddComponent<NewMessageHint>());
            Part("FooterDag").AddComponent<FensaBex.TaldeTec.View.PageGui.RelationshipScrollRect>();
            Part("PPlaceBottomList").AddComponent<HedgehogTeam.EasyTouch.QuickDrag>();
            // The prefabs that MainGui instantiates as they are, shown: assets, out of the scene (an inactive holder).
            var assets = new GameObject("Assets");
            assets.SetActive(false);
            GameObject Asset(GameObject prefab)
            {
                prefab.transform.SetParent(assets.transform, false);
                prefab.SetActive(true);
                return prefab;
            }

            var lists = new[] { "TableViewHadRule", "TableView" };
            var places = Asset(Ui("PPlaceBottomView", new[] { "HadRule", "Rule", "Trafficline", "btns/Tab", "DropdownBtn" }
                .Concat(lists.SelectMany(l => new[] { l + "/Content/Row/ScenicSpot", l + "/Content/Row/distance" })).ToArray()));
            Child(places, "btns").AddComponent<ItemList>();
            Child(places, "Tab").AddComponent<Text>();
            Child(places, "DropdownBtn").AddComponent<UIOnClick>();
            foreach (var list in lists.Select(l => Child(places, l)))
            {
                list.AddComponent<RectTransform>();
                var content = list.transform.Find("Content").gameObject.AddComponent<RectTransform>();
                var row = content.Find("Row").gameObject;
                row.AddComponent<RectTransform>();
                row.transform.Find("ScenicSpot").gameObject.AddComponent<Text>();
                row.transform.Find("distance").gameObject.AddComponent<Text>();
                Table(list);
            }
            places.AddComponent<PPlaceBottomViewGui>();
            main.mapControlObj = new GameObject("MapControl");
            main.mapControlObj.SetActive(false);
            // Its route drawings: none here, an empty list as the prefab keeps it.
            main.mapControlObj.AddComponent<MapControl>()._mRouteList = new List<ItemRouteList>();
            var tabs = Asset(Ui("GuideHeaderList", "SelectedBg", "HeaderBtn", "Guides/HeaderGuideBtn", "GuideBg", "SelectedGuideBg"));
            tabs.AddComponent<GuideHeaderList>();
            Child(tabs, "SelectedBg").AddComponent<MoveTo>();
            Child(tabs, "SelectedGuideBg").AddComponent<MoveTo>();
            Child(tabs, "HeaderBtn").AddComponent<Text>();
            Child(tabs, "HeaderGuideBtn").AddComponent<Text>();
            Child(tabs, "GuideBg").AddComponent<RectTransform>();
            Wire(main.GetComponent<GameObjectRef>(), "_names", new List<string> { "PPlaceBottomView", "GuideHeaderList" });
            Wire(main.GetComponent<GameObjectRef>(), "_gameObjects", new List<GameObject> { places, tabs });

            // The footer: a tab button (its two looks and label) and a panel holder per tab; its drag area is the screen's.
            var names = new[] { "BackpackBtn", "ServeBtn", "ShopBtn", "MineBtn" };
            var footer = Ui("Footer", names.SelectMany(n => new[] { n + "/NoChoose", n + "/Choose", n + "/Label", "Panels/" + n + "Panel" })
                .Concat(new[] { "BackRedPoint", "ShopRedPoint", "DragBtnBg" }).ToArray());
            footer.SetActive(true);
            footer.transform.SetParent(main.transform, false);
            Wire(footer.GetComponent<GameObjectRef>(), "_names", new List<string> { "FooterDrag" });
            Wire(footer.GetComponent<GameObjectRef>(), "_gameObjects", new List<GameObject> { Part("FooterDag") });
            var mainFooter = footer.AddComponent<MainFooter>();
            var panelData = typeof(MainFooter).GetNestedType("PanelData", BindingFlags.NonPublic);
            var panels = Array.CreateInstance(panelData, names.Length);
            for (var i = 0; i < names.Length; i++)
            {
                var tab = Child(footer, names[i]).transform;
                var button = tab.gameObject.AddComponent<MainFooterButton>();
                Wire(button, "_noChooseGo", tab.Find("NoChoose").gameObject);
                Wire(button, "_chooseGo", tab.Find("Choose").gameObject);
                Wire(button, "_btnText", tab.Find("Label").gameObject.AddComponent<Text>());
                var data = Activator.CreateInstance(panelData, true);
                Wire(data, "Btn", button);
                Wire(data, "PanelParent", Child(footer, names[i] + "Panel"));
                panels.SetValue(data, i);
            }
            Wire(mainFooter, "_panels", panels);
            Wire(mainFooter, "_backRedPoint", Child(footer, "BackRedPoint"));
            Wire(mainFooter, "_shopRedPoint", Child(footer, "ShopRedPoint"));
            Wire(mainFooter, "_dragBtnBg", Child(footer, "DragBtnBg"));
            Wire(mainFooter, "_panelParentrect", Child(footer, "Panels").AddComponent<RectTransform>());

            // The panels' prefabs, each with its scrolling list.
            T Panel<T>(params string[] parts) where T : FooterPanel
            {
                var panel = Prefab<T>(parts.Concat(new[] { "Scroll:RectTransform" }).ToArray());
                panel.MainScrollRect = Child(panel.gameObject, "Scroll").AddComponent<ScrollRect>();
                return panel;
            }

            var backpack = Panel<KnapsackGui>("Knapsacks", "AllBtn", "PersonBtn", "SeedBtn", "Figures:RectTransform", "Figures/Content:RectTransform",
                "Figures/Content/Row:RectTransform", "PersonRedPoint", "SeedRedPoint");
            var knapsacks = Child(backpack.gameObject, "Knapsacks");
            var view = knapsacks.AddComponent<KnapsacksView>();
            knapsacks.AddComponent<KnapsackFigure>();
            Wire(view, "_tableViewGo", Table(Child(backpack.gameObject, "Figures")).gameObject);
            Wire(view, "_personRedPoint", Child(backpack.gameObject, "PersonRedPoint"));
            Wire(view, "_seedRedPoint", Child(backpack.gameObject, "SeedRedPoint"));
            // The service tab's three recommendations, each with its title and intro.
            var serve = Panel<ServiceGui>(new[] { "SceneBtn", "WeatherBtn", "AidBtn", "InfoBtn" }
                .Concat(Enumerable.Range(0, 3).SelectMany(i => new[] { "Recommend" + i + "/Title" + i + ":Text", "Recommend" + i + "/Intro" + i + ":Text" })).ToArray());
            Wire(serve, "_items", Enumerable.Range(0, 3).Select(i =>
            {
                var item = Child(serve.gameObject, "Recommend" + i).AddComponent<ServeItemView>();
                Wire(item, "_title", item.transform.Find("Title" + i).GetComponent<Text>());
                Wire(item, "_intro", item.transform.Find("Intro" + i).GetComponent<Text>());
                return item;
            }).ToArray());
            // The shop's rows hold two items each, with a name, points and a lock; its view gets the shop's view model.
            var shop = Panel<ShopGui>("TableView:RectTransform", "TableView/Content:RectTransform", "TableView/Content/Row:RectTransform", "Loading", "LoadTitle",
                "TableView/Content/Row/Left/LeftName:Text", "TableView/Content/Row/Left/LeftGrade:Text", "TableView/Content/Row/Left/LeftLock",
                "TableView/Content/Row/Right/RightName:Text", "TableView/Content/Row/Right/RightGrade:Text", "TableView/Content/Row/Right/RightLock");
            shop.gameObject.AddComponent<ShopView>();
            Table(Child(shop.gameObject, "TableView"));
            Child(shop.gameObject, "Row").AddComponent<SellGroupItem>().SellItems = new[] { "Left", "Right" }.Select(s =>
            {
                var item = Child(shop.gameObject, s).AddComponent<SellItemView>();
                Wire(item, "_name", Child(shop.gameObject, s + "Name").GetComponent<Text>());
                Wire(item, "_grade", Child(shop.gameObject, s + "Grade").GetComponent<Text>());
                Wire(item, "_lockGo", Child(shop.gameObject, s + "Lock"));
                return item;
            }).ToList();
            Panel<MineGui>("FoodBtn", "MovieBtn", "RightBtn", "NoContent", "NoAward", "SettingBtn", "RecordBtn", "GradeBtn", "UserInfoBtn", "MoreBtn");
            return main;
        }

        /// <summary>A list as TableView needs it: a scroll view whose content's first child is the row template.</summary>
        public static TableView Table(GameObject list)
        {
            list.AddComponent<ScrollRect>().content = list.transform.Find("Content").GetComponent<RectTransform>();
            return list.AddComponent<TableView>();
        }

        /// <summary>The user centre's prefab: Back, and the user info button showing the nickname and icon of its view.</summary>
        public static UserCenterGui UserCentre()
        {
            var centre = Prefab<UserCenterGui>("Back", "UserInfoBtn", "UserInfoBtn/Nick:Text", "UserInfoBtn/Icon:Image");
            centre.UserInfoView = Child(centre.gameObject, "UserInfoBtn").AddComponent<UserInfoView>();
            Wire(centre.UserInfoView, "_UserNickText", Child(centre.gameObject, "Nick").GetComponent<Text>());
            Wire(centre.UserInfoView, "_IconImage", Child(centre.gameObject, "Icon").GetComponent<Image>());
            return centre;
        }

        /// <summary>Metres east and north of the map's centre, 118.0665,24.4450, as the GPS reports it.</summary>
        public static void StandAt(double east, double north)
        {
            HostSettings.Gps = new[] { 24.4450 + north * 9.0281e-6, 118.0665 + east * 9.8613e-6 };
        }

        /// <summary>Signs a user of the server's seed in through the app's UserService, by the SMS code the server
        /// sent, and publishes LoginEvent as the app's sign-in controllers do.</summary>
        public void SignIn(string phone)
        {
            var userService = Resolve<UserService>();
            Assert.True(Await(userService.RequestVerificationCode(phone)));
            Assert.True(Await(userService.LoginByCode(phone, Server.State.SmsCodes[phone])).IsSuccess);
            Publish(new LoginEvent { IsSuccess = true });
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            Host.Reset();
            Server.Dispose();
        }
    }
}
