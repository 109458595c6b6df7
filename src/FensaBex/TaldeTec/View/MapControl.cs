/*
 * Drives a zoomable, three-level map view: it swaps between level ground images as the zoom
 * crosses each level's Proportion, resizes the scrollable content box and rescales markers so they
 * keep a steady on-screen size. KernelLoaded resolves the services, then InitUI wires scene
 * references and InitData loads map levels, the selected route and the first set of markers before
 * subscribing to app events. ShowPlaces rebuilds the markers for the active category (explore
 * points, places or one of three public-place types) on every level container, merging points that
 * share a group entry for that layer into one item. Clicks on markers and list entries go through
 * OnChangeScaleSlerp, which tweens the zoom through OnMapScaleChange, pans the content and finally
 * opens InstructionPop. Each frame the user marker is placed from MapService.UserMapPos and
 * rotated from the compass, and MapService stay events open lucky-box, grade or explore popups.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.UGUI;
using DG.Tweening;
using uFrame.Kernel;
using UniRx;
using FensaBex.Common.Delegates;
using Newtonsoft.Json;
using Debug = UnityEngine.Debug;
using Time = UnityEngine.Time;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using Quaternion = UnityEngine.Quaternion;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// Shared state is _curScale (absolute zoom) and _curMapLevel; OnMapScaleChange is the only
    /// place that changes the level, and MapService.curScale and curMapLevel are copied from these
    /// fields after each change.
    /// </summary>
    public class MapControl : uFrameComponent
    {
        /// <summary>
        /// One marker container per map level, indexed like MapGrounds; every ShowPlaces loader
        /// fills all of them, and HidePoint toggles only the first.
        /// </summary>
        [SerializeField]
        private List<ItemList> _mMapPosStateList;//标签

        /// <summary>
        /// Per-level containers whose children are only rescaled by MapPointsScale, next to the
        /// matching _mMapPosStateList entry.
        /// </summary>
        [SerializeField]
        private List<GameObject> _mOtherPlace;//厕所标签

        /// <summary>
        /// Route overlays; a route selection calls Awake and Reset on each one, and SetActivePath
        /// and SetHidePath toggle them, skipping null entries.
        /// </summary>
        [SerializeField]
        public List<ItemRouteList> _mRouteList;//路径
        #region Service

        /// <summary>
        /// All services below are null until KernelLoaded resolves them from the uFrame container,
        /// so nothing that uses them may run before it.
        /// </summary>
        protected MapInfoService MapInfoService { get; set; }
        protected RouteService RouteService { get; set; }
        protected PlaceService PlaceService { get; set; }
        protected MapService MapService { get; set; }
        protected LBSService LbsService { get; set; }
        protected PublicPlaceService PublicPlaceService { get; set; }
        protected AwardService AwardService { get; set; }
        protected SettingService SettingService { get; set; }

        #endregion

        /// <summary>
        /// Named scene references read by InitUI; KernelLoaded fetches this component before
        /// calling InitUI.
        /// </summary>
        protected GameObjectRef Refs;
        /// <summary>
        /// The scrolled content; its anchoredPosition is the pan offset and its size is set from
        /// the active ground's scale by OnMapScaleSwitchLevel.
        /// </summary>
        protected RectTransform MapContent;//内容盒子
        protected BoxCollider MapContentBox;//内容盒子的碰撞器

        protected GameObject Radar;//雷达
        /// <summary>
        /// Exactly three grounds, with the index equal to the map level; OnMapScaleChange keeps
        /// only the current level's ground active.
        /// </summary>
        protected List<GameObject> MapGrounds;//地图盒子列表
        protected List<GameObject> MapCenters;//中心点列表
        protected RectTransform UserLocation;//用户位置
        protected InstructionPop InstructionPop;//说明弹窗
        protected GameObject MapScrollRect;//地图操作范围

        /// <summary>
        /// Compass target that the user marker is tweened toward every frame; _mUpdateCompassTimer
        /// limits how often it is re-read from the compass.
        /// </summary>
        private Vector3 _lastTargetAngle;
        private float _mUpdateCompassTimer;//角度

        /// <summary>
        /// Source of pinch and double-click zoom; it reports an absolute scale, and its MaxScale,
        /// CurScale, Rate and IsControll are driven from here.
        /// </summary>
        private MapPointScale _mapPointScale;//地图缩放
        private Sequence _mScoreSequence;//得分动画
        private List<MapDto> _mapDtos;//所有地图数据
        /// <summary>
        /// Also the index into MapGrounds and _mapDtos, so it has to stay within 0..2.
        /// </summary>
        protected int _curMapLevel;//当前地图等级 0 一级地图 1 二级地图 2 三级地图
        /// <summary>
        /// Absolute zoom across levels; the active ground's own localScale is _curScale divided by
        /// that level's Proportion.
        /// </summary>
        private float _curScale = 1f;//地图缩放比例
        private Timer _timer;//雷达动画计时器

        private PlaceType _placeType;//当前标签类型
        /// <summary>
        /// Level whose container is being filled; the item callbacks read it to pick the level's
        /// Proportion, so it is set before each level's Refresh calls.
        /// </summary>
        private int _placeLevel;//地点显示层级
        /// <summary>
        /// -1 until a route id is loaded; also passed to ExploreGui and to every explore marker.
        /// </summary>
        private int _selectRouteId = -1;
        /// <summary>
        /// Explore point the user currently stands at as reported by MapService, -1 when none;
        /// passed to explore markers so they can mark it.
        /// </summary>
        private int _selectExploreId = -1;
        private GameObject _exploreEffect;//探索点动效节点
        /// <summary>
        /// Visible window in content coordinates, refreshed on scroll and on zoom.
        /// </summary>
        Rect rect = Rect.zero;

        /// <summary>
        /// Binds scene references from Refs; it reads the "Center" child of each ground, so each
        /// ground object needs one.
        /// </summary>
        private void InitUI()
        {
            MapGrounds = new List<GameObject>()
            {
                Refs["mapGround1"],Refs["mapGround2"],Refs["mapGround3"]
            };
            MapCenters = new List<GameObject>()
            {
                Refs["mapGround1"].transform.Find("Center").gameObject,Refs["mapGround2"].transform.Find("Center").gameObject,
                Refs["mapGround3"].transform.Find("Center").gameObject
            };
            InstructionPop = Refs["instructionPop"].GetComponent<InstructionPop>();
            UserLocation = Refs["userLocation"].GetComponent<RectTransform>();
            Radar = Refs["radar"];
            MapContent = Refs["mapContent"].GetComponent<RectTransform>();
            MapContentBox = MapContent.transform.GetComponent<BoxCollider>();
            MapScrollRect = Refs["mapScrollRect"].gameObject;
            // Scroll changes only recompute the visible-window rect.
            MapScrollRect.GetComponent<ScrollRect>().onValueChanged.AddListener(OnMapScrollRectValueChange);
            _mapPointScale = transform.GetComponent<MapPointScale>();
        }

        /// <summary>
        /// Async void, so KernelLoaded continues while this awaits; map data, the route and events
        /// arrive later.
        /// </summary>
        private async void InitData()
        {
            // Scales the scroll area by the screen factor so the fixed base layout fits the
            // device.
            MapScrollRect.transform.localScale = ScreenUtils.ScreenLocalScale * Vector3.one;
            _mapPointScale.onMapScaleChange += OnMapScaleChange;
            _mapPointScale.onDoubleClickMap += OnDoubleClickMap;

            //初始化 地图层级数据
            _mapDtos = await MapInfoService.GetMapInfos();
            // Without map level data the rest of setup is skipped, including SetEvents, so the
            // view then reacts to none of the app events.
            if (_mapDtos == null)
                return;

            //获取上一个选中路线
            _selectRouteId = await RouteService.GetMainpageRouteId();

            //初始化探索点信息
            if(await RouteService.GetRouteById(_selectRouteId) != null)
            {
                // Stay events are subscribed only when the stored route exists; with no valid
                // route no lucky-box, grade or explore popups appear.
                MapService.InitExploreDto(_selectRouteId);
                MapService.OnStayPlaceChanged += OnStayPlaceChanged;//地图停留地点变化
                MapService.OnStayExploreChanged += OnStayExploreChanged;
            }
                

            //生成点位
            _placeType = PlaceType.Place;
            // Applies the default zoom to the current level before the first markers are built, so
            // MapPointsScale already has a scale to work from.
            SetDefaultScale();
            ShowPlaces();

            // Subscribed last so no event handler runs before map data and the route id are set.
            SetEvents();
        }

        /// <summary>
        /// 添加事件
        /// </summary>
        private void SetEvents()
        {
            //切换一级按钮
            this.OnEvent<SwitchTopEvent>()
                .Subscribe(p =>
                {
                    // The tab index is cast straight to PlaceType, so the tab order has to match
                    // that enum.
                    _placeType = (PlaceType)p.topPlane;
                    // The open popup belongs to the old category, so it is closed before the
                    // markers are rebuilt.
                    onCloseInstruction();
                    ShowPlaces();
                }).DisposeWith(this);
            //定位
            this.OnEvent<ClickLocalizeEvent>()
                .Subscribe(p =>
                {
                    MoveToSelfLoc();
                }).DisposeWith(this);
            this.OnEvent<PressLocalizeEvent>()
                .Subscribe(p =>
                {
                }).DisposeWith(this);
            //设置虚拟定位位置
            this.OnEvent<ClickVirtualLocEvent>()
                .Subscribe(p =>
                {
                    //设置lbs的偏移量
                    Vector2 uiPos = -MapContent.anchoredPosition / _curScale;
                    // The negated, unscaled content offset is the ground point at the pan origin;
                    // level 0 converts it to coordinates with longitude in x and latitude in y.
                    // For example an offset of (-200, 100) at zoom 2 gives the point (100, -50).
                    Vector2 latLongPos = UnityMapPosService.Instance.GetLatitudeAndLongitude(0, uiPos);
                    // Built in the same x = longitude, y = latitude order so that the subtraction
                    // lines up.
                    Vector2 viewGPS = new Vector2((float)Input.location.lastData.longitude, (float)Input.location.lastData.latitude);
                    // The stored offset is the gap between the chosen map point and the real GPS
                    // fix; MapService then applies it to later readings, which makes the viewed
                    // point act as the user's location.
                    LbsService.Offset = latLongPos - viewGPS;

                    //强制刷新位置
                    MapService.Instance.UpdateLocation(-1, -1);
                }).DisposeWith(this);
            //点击地点
            this.OnEvent<ClickPlaceEvent>()
                .Subscribe(ClickPlaceEvent).DisposeWith(this);
            this.OnEvent<ClickPublicPlaceEvent>()
                .Subscribe(ClickPublicPlaceEvent).DisposeWith(this);

            ///探索点
            this.OnEvent<ClickExploreItemEvent>()
                .Subscribe(ClickExploreItemEvent).DisposeWith(this);
            //登陆成功
            this.OnEvent<LoginEvent>()
                .Subscribe(p =>
                {
                    ShowPlaces();
                }).DisposeWith(this);
            //更新路线
            this.OnEvent<ClickSelectPathEvent>()
                .Subscribe(async p =>
                {
                    // Routes are matched by PictureName against the event's name; when none
                    // matches, the previous _selectRouteId is kept.
                    List<RouteDto> routeDtos = await RouteService.GetRoute();
                    for(int i = 0; i < routeDtos.Count; i++)
                    {
                        if (p.RouteName == routeDtos[i].PictureName)
                        {
                            _selectRouteId = routeDtos[i].Id;
                            break;
                        }
                    }
                    // Explore data is rebuilt for the new route before the overlays and markers
                    // refresh, since FindPointInfo reads explore points by _selectRouteId.
                    MapService.InitExploreDto(_selectRouteId);
                    for(int i = 0; i < _mRouteList.Count; i++)
                    {
                        // Awake is called by hand before Reset so each overlay is set up even if
                        // its object was never activated.
                        _mRouteList[i].Awake();
                        _mRouteList[i].Reset(p.RouteName);
                    }
                    ShowPlaces();
                }).DisposeWith(this);
            //领取完毕
            this.OnEvent<RreshMapPointInfoEvent_Receive>()
                .Subscribe(p =>
                {
                    ShowPlaces();
                }).DisposeWith(this);
            //只显示某个点
            this.OnEvent<MapOnlyEvent_Send>()
                .Subscribe(MapOnlyEvent).DisposeWith(this);
            //隐藏某个类型的点
            this.OnEvent<HidePointEvent>()
                .Subscribe(p => {
                    // The argument is used as the active state, so IsHide true hides the first
                    // level's container.
                    HidePoint(!p.IsHide);
                }).DisposeWith(this);
        }

        /// <summary>
        /// 设置标签只保留A
        /// </summary>
        /// <param name="data"></param>
        private async void ClickPlaceEvent(ClickPlaceEvent data)
        {
            // Both lookups finish before the null check, so a missing place still costs the group
            // query.
            PlaceDto placeDto = await PlaceService.GetPlacesById(data.PlaceId, false);
            List<PlaceTogetherDto> placeTogetherDtos = await PlaceService.GetPlaceTogethers();
            if (placeDto != null)
            {
                int nextMapLevel = 0;
                List<int> placeLevels = new List<int>() { 1, 2, 3 };
                if (!string.IsNullOrEmpty(placeDto.Together) && placeTogetherDtos != null)
                {
                    // Together is a comma-separated list of group ids; an entry that is not a
                    // number makes int.Parse throw.
                    List<int> placeTogetherList = new List<int>(Array.ConvertAll<string, int>(placeDto.Together.Split(','), s => int.Parse(s)));
                    for (int i = 0; i < placeTogetherDtos.Count; i++)
                    {
                        if (placeTogetherList.Contains(placeTogetherDtos[i].Id))
                        {
                            // Removes each layer (1-based) where the place is merged into a group,
                            // leaving the layers where it has its own marker. For example Together
                            // "5,7" with group 5 on layer 1 and group 7 on layer 2 leaves only
                            // layer 3.
                            placeLevels.Remove(placeTogetherDtos[i].Layer);
                        }
                    }
                }
                // 当前等级 , 选择地图等级优先级更高

                if (placeLevels.Contains(_curMapLevel + 1))
                {
                    // Staying is preferred when the place stands alone on the current layer; with
                    // the list {3}, level 2 stays, while level 0 jumps to 3 - 1 = 2.
                    nextMapLevel = _curMapLevel;
                }
                else
                {
                    // Otherwise the view jumps to the lowest layer where the place stands alone.
                    // If it is grouped on all three layers, the current level is kept.
                    nextMapLevel = placeLevels.Count > 0 ? placeLevels[0] - 1 : _curMapLevel;
                }

                // The position string is unscaled level-0 style data; OnChangeScaleSlerp scales it
                // by the target level's Proportion.
                OnChangeScaleSlerp(nextMapLevel, placeDto.PosInUnityMapUI, PlaceType.Place, placeDto);
            }
        }

        /// <summary>
        /// 公共点聚焦
        /// </summary>
        /// <param name="data"></param>
        private async void ClickPublicPlaceEvent(ClickPublicPlaceEvent data)
        {
            PublicPlaceDto placeDto = await PublicPlaceService.GetPublicPlacesById(data.PublicPlaceId);
            if (placeDto != null)
            {
                // Public places keep the current level; the PlaceType given here routes the final
                // popup to OpenPublicPlaceItem.
                OnChangeScaleSlerp(_curMapLevel, placeDto.PosInUnityMapUI, PlaceType.Toilet, placeDto);
            }
        }

        private async void ClickExploreItemEvent(ClickExploreItemEvent data)
        {
            // Same level choice as ClickPlaceEvent, but using the route explore group table.
            ExploreDto exploreDtos = await RouteService.GetExploreById(data.ExploreId);
            List<RouteExploreTogetherDto> routeExploreTogetherDtos = await RouteService.GetRouteExploreTogether();
            if (exploreDtos != null)
            {
                int nextMapLevel = 0;
                List<int> exploreLevels = new List<int>() { 1, 2, 3 };
                if (!string.IsNullOrEmpty(exploreDtos.Together) && routeExploreTogetherDtos != null)
                {
                    List<int> exploreToegtherList = new List<int>(Array.ConvertAll<string, int>(exploreDtos.Together.Split(','), s => int.Parse(s)));
                    for (int i = 0; i < routeExploreTogetherDtos.Count; i++)
                    {
                        if (exploreToegtherList.Contains(routeExploreTogetherDtos[i].Id))
                        {
                            exploreLevels.Remove(routeExploreTogetherDtos[i].Layer);
                        }
                    }
                }
                // 当前等级 , 选择地图等级优先级更高
                if (exploreLevels.Contains(_curMapLevel + 1))
                {
                    nextMapLevel = _curMapLevel;
                }
                else
                {
                    // With explore layers {2, 3} and the current level 0, layer 1 is absent, so
                    // the view moves to level 2 - 1 = 1.
                    nextMapLevel = exploreLevels.Count > 0 ? exploreLevels[0] - 1 : _curMapLevel;
                }

                // The ExploreDto travels as object data and is cast back when the zoom tween
                // completes.
                OnChangeScaleSlerp(nextMapLevel, exploreDtos.PosInUnityMapUI, PlaceType.Find, exploreDtos);
            }
        }

        private async void MapOnlyEvent(MapOnlyEvent_Send data)
        {
            // Closing the single-point view restores the full marker set for the current category.
            if (data.Open == false)
            {
                ShowPlaces();
                return;
            }
            // Type 1 is an explore point and Type 2 a place; any other type changes nothing.
            if (data.Type == 1)
            {
                var explorePoi = await RouteService.GetExploreById(data.TypeId);
                FindPointInfo(explorePoi);
                // Passing one dto makes the loader draw only that point, and noneClick true is
                // forwarded to the popup's SetType. The loader does nothing unless _placeType
                // already matches the point's category.
                OpenExploreItem(explorePoi, true);
            }
            if (data.Type == 2)
            {
                var placePoi = await PlaceService.GetPlacesById(data.TypeId, false);
                PlacePointInfo(placePoi);
                OpenPlaceItem(placePoi, true);
            }
        }

        /// <summary>
        /// 加载完成
        /// </summary>
        public override void KernelLoaded()
        {
            // Services must exist before InitUI and InitData, because InitData calls them right
            // away and InitUI wires listeners that use them.
            base.KernelLoaded();

            //依赖注入
            MapInfoService = uFrameKernel.Container.Resolve<MapInfoService>();
            RouteService = uFrameKernel.Container.Resolve<RouteService>();
            PlaceService = uFrameKernel.Container.Resolve<PlaceService>();
            LbsService = uFrameKernel.Container.Resolve<LBSService>();
            MapService = uFrameKernel.Container.Resolve<MapService>();
            PublicPlaceService = uFrameKernel.Container.Resolve<PublicPlaceService>();
            AwardService = uFrameKernel.Container.Resolve<AwardService>();
            SettingService = uFrameKernel.Container.Resolve<SettingService>();
            // Refs has to be fetched before InitUI, which reads every named reference through it.
            Refs = GetComponent<GameObjectRef>();
            InitUI();
            // Not awaited; the steps after it run before map data has loaded.
            InitData();

            //delta值适配
            SetMapDeltaValue();
        }

        /// <summary>
        /// 设置初始比例
        /// </summary>
        private void SetDefaultScale()
        {
            // Level 0 unless something changed _curMapLevel earlier, since the field starts at 0.
            _curScale = _mapPointScale.DefaultScale;
            // Sets only the current ground; at level 0 this assumes a Proportion of 1, because
            // elsewhere ground scale is zoom divided by Proportion.
            MapGrounds[_curMapLevel].transform.localScale = Vector3.one * _curScale;
            // MapService keeps its own copy of the zoom and converts user positions with it.
            MapService.curScale = _curScale;
            //地点层级缩放
            MapPointsScale(_curMapLevel, MapGrounds[_curMapLevel].transform.localScale.x);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The checks only guard removal when the delegate is already empty.
            if (_mapPointScale.onMapScaleChange != null)
                _mapPointScale.onMapScaleChange -= OnMapScaleChange;
            if (_mapPointScale.onDoubleClickMap != null)
                _mapPointScale.onDoubleClickMap -= OnDoubleClickMap;
            // Unsubscribes both stay handlers whenever MapService.Instance exists, even if
            // InitData never subscribed them.
            if (MapService.Instance != null)
            {
                MapService.OnStayPlaceChanged -= OnStayPlaceChanged;//地图停留地点变化
                MapService.OnStayExploreChanged -= OnStayExploreChanged;
            }
            // A running radar timer goes back to the pool so it no longer fires into a destroyed
            // object.
            if (_timer != null)
            {
                TimerService.Instance.ReturnTimer(_timer);
            }
        }

        private void Update()
        {
            // Position comes first each frame; orientation only tweens the rotation.
            UpdateUserPos();
            UpdateUserPosOrientation();

            //播放动效音频
            if (UnityEngine.Input.GetKeyDown(KeyCode.P))
            {
                // Plays an audio clip on the P key press.
                FensaBex.Common.AudioManager.Instance.PlayMusicServer("axl.mp3", false);
            }
        }

        /// <summary>
        /// 带a5的点
        /// </summary>
        /// <param name="hide"></param>
        public void HidePoint(bool hide)
        {
            // Only the level-0 container is toggled; the argument is the active state, not a hide
            // flag.
            _mMapPosStateList[0].gameObject.SetActive(hide);
        }

        private async Task<int> GetTypeByIdAsync(int id)
        {
            var poi = await PublicPlaceService.GetPublicPlacesById(id);
            // A missing public place leaves poi null and this line throws.
            return poi.Type;
        }

        /// <summary>
        /// 当前位置
        /// </summary>
        public void MoveToSelfLoc()
        {
            // The marker's anchoredPosition is already multiplied by _curScale in UpdateUserPos.
            Vector2 selfMapLoc = UserLocation.anchoredPosition;
            MoveToSelfByDto(selfMapLoc);
        }

        /// <summary>
        /// 开启雷达酷炫动画
        /// </summary>
        public void LookForAr()
        {
            // Returning any running timer first means repeated calls restart the animation instead
            // of stacking timers.
            if (_timer != null)
            {
                TimerService.Instance.ReturnTimer(_timer);
                _timer = null;
            }
            Radar.SetActive(true);
            Radar.transform.localRotation = Quaternion.identity;
            // Ticks every 0.6 s; each tick swings the radar for 0.3 s out and 0.3 s back, which
            // fits inside the interval.
            _timer = TimerService.Instance.BorrowTimer(0.6f, default(int));
            _timer.onTimer += OnTimer;
            _timer.Play();
        }

        private void OnTimer()
        {
            if (Radar.activeSelf)
            {
                // The swing runs only while the radar object is visible.
                Radar.transform.DOLocalRotate(new Vector3(0, 0, -180), 0.3f).OnComplete(() =>
                {
                    Radar.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.3f);
                });
            }
            // Once the timer's count reaches 10 the timer goes back to the pool and the radar is
            // hidden.
            if (_timer.count == 10)
            {
                if (_timer != null)
                {
                    TimerService.Instance.ReturnTimer(_timer);
                    _timer = null;
                }
                Radar.SetActive(false);
            }
        }

        /// <summary>
        /// 根据数据定位到地图某一点
        /// </summary>
        /// <param name="nextMapLevel"></param>
        /// <param name="loc"></param>
        public void MoveToPlaceByDto(int nextMapLevel, string loc)
        {
            // Pans so the given point moves toward the view center, clamped so the content edge
            // never comes inside the screen edge.
            Vector2 pos = new Vector2(0, 0);
            // Assumes loc parses; a string that does not parse leaves the nullable empty and
            // .Value throws below.
            Vector2? vecLoc = loc.ToVector2();
            float mapWidth = 0;
            float mapHeight = 0;
            float mapScaleX = 0;
            float mapScaleY = 0;

            // Reads the target level's ground scale at call time; when called from
            // OnChangeScaleSlerp the zoom tween has only just started.
            mapScaleX = MapGrounds[nextMapLevel].transform.localScale.x;
            mapScaleY = MapGrounds[nextMapLevel].transform.localScale.y;

            // Levels 0 and 1 use a 4096 base and level 2 uses 8192, the same sizes
            // OnMapScaleSwitchLevel gives the content box; any other level leaves the size 0.
            if (nextMapLevel == 0)
            {
                mapWidth = 4096 * mapScaleX;
                mapHeight = 4096 * mapScaleY;
            }
            else if (nextMapLevel == 1)
            {
                mapWidth = 4096 * mapScaleX;
                mapHeight = 4096 * mapScaleY;
            }
            else if (nextMapLevel == 2)
            {
                mapWidth = 8192 * mapScaleX;
                mapHeight = 8192 * mapScaleY;
            }
            // (mapWidth - BASE_W) / 2 is the furthest the content can move sideways before its
            // edge shows. For example x = 5000 at scale 1 on level 2 exceeds that limit, which is
            // at most 4096, so the offset is pinned to the limit.
            if ((mapWidth - ScreenUtils.BASE_W) / 2 > Mathf.Abs(vecLoc.Value.x) * mapScaleX)
            {
                pos.x = vecLoc.Value.x * mapScaleX;
            }
            else
            {
                // The clamped offset keeps the side of the requested point; zero counts as
                // negative here.
                pos.x = (mapWidth - ScreenUtils.BASE_W) / 2;
                pos.x *= vecLoc.Value.x > 0 ? 1 : -1;
            }

            if ((mapHeight - ScreenUtils.BASE_H) / 2 > Mathf.Abs(vecLoc.Value.y) * mapScaleY)
            {
                pos.y = vecLoc.Value.y * mapScaleY;
            }
            else
            {
                pos.y = (mapHeight - ScreenUtils.BASE_H) / 2;
                pos.y *= vecLoc.Value.y > 0 ? 1 : -1;
            }

            // Both branches do the same thing: the content moves by the negated offset over 0.5 s.
            if (nextMapLevel == -1)
            {
                MapContent.DOAnchorPos(-pos, 0.5f);
            }
            else
            {
                MapContent.DOAnchorPos(-pos, 0.5f);
            }
        }

        /// <summary>
        /// 根据数据定位到地图某一点
        /// </summary>
        /// <param name="loc"></param>
        public void MoveToSelfByDto(Vector2 loc)
        {
            Vector2 pos = new Vector2(0, 0);
            Vector2 vecLoc = loc;
            float mapWidth = 0;
            float mapHeight = 0;
            float mapScaleX = 0;
            float mapScaleY = 0;
            mapScaleX = MapGrounds[_curMapLevel].transform.localScale.x;
            mapScaleY = MapGrounds[_curMapLevel].transform.localScale.y;
            // Unlike MoveToPlaceByDto, the limits come from the current content size rather than a
            // fixed size per level.
            mapWidth = MapContent.sizeDelta.x;
            mapHeight = MapContent.sizeDelta.y;

            // Same clamping as MoveToPlaceByDto, using the current level's ground scale.
            if ((mapWidth - ScreenUtils.BASE_W) / 2 > Mathf.Abs(vecLoc.x) * mapScaleX)
            {
                pos.x = vecLoc.x * mapScaleX;
            }
            else
            {
                pos.x = (mapWidth - ScreenUtils.BASE_W) / 2;
                pos.x *= vecLoc.x > 0 ? 1 : -1;
            }

            if ((mapHeight - ScreenUtils.BASE_H) / 2 > Mathf.Abs(vecLoc.y) * mapScaleY)
            {
                pos.y = vecLoc.y * mapScaleY;
            }
            else
            {
                pos.y = (mapHeight - ScreenUtils.BASE_H) / 2;
                pos.y *= vecLoc.y > 0 ? 1 : -1;
            }

            MapContent.DOAnchorPos(-pos, 0.5f);
        }

        private void OnDoubleClickMap()
        {
            // MapPointScale has already set CurScale to the double-click target; this tween only
            // animates toward it, calling OnMapScaleChange with each intermediate value.
            DOTween.To(OnMapScaleChange, _curScale, _mapPointScale.CurScale, 0.5f);
        }

        /// <summary>
        /// 移到某个点并缩放
        /// </summary>
        /// <param name="nextMapLevel">地图等级</param>
        /// <param name="loc">坐标</param>  
        /// <param name="placetpye">点类型</param>
        /// <param name="data">数据</param>
        public void OnChangeScaleSlerp(int nextMapLevel, string loc, PlaceType placetpye, object data = null)
        {
            // Without map level data neither Proportion nor the level ground can be looked up.
            if (_mapDtos == null)
                return;
            float mapTempScale = 1f;
            var convertedLoc = loc.ToVector2();
            // Scales the stored position into the target level's pixel space. For example "100,50"
            // with Proportion 2 becomes "200,100".
            string nextLoc = string.Format("{0},{1}", convertedLoc.Value.x * _mapDtos[nextMapLevel].Proportion,
                                                      convertedLoc.Value.y * _mapDtos[nextMapLevel].Proportion);
            // Staying on the same level keeps the current zoom; changing level zooms to that
            // level's Proportion, where its ground scale equals 1.
            if (nextMapLevel == _curMapLevel)
            {
                mapTempScale = _curScale;
            }
            else
            {
                mapTempScale = _mapDtos[nextMapLevel].Proportion;
            }
            // 根据hybrid里面的缩放限制
            if (mapTempScale > _mapPointScale.MaxScale)
            {
                // Above the gesture limit nothing happens at all: no zoom, no pan and no popup.
                return;
            }
            // User zoom is disabled during the programmatic zoom, and the delay below re-enables
            // it.
            _mapPointScale.IsControll = false;

            // Every tween step goes through OnMapScaleChange, so level switching, content resizing
            // and marker scaling follow the animation; the popup opens only after it ends.
            DOTween.To(OnMapScaleChange, _curScale, mapTempScale, 0.5f).onComplete = () =>
            {
                if (data == null) return;

                if (placetpye == PlaceType.Find)
                {
                    OpenExploreItem(data as ExploreDto);
                }
                if (placetpye == PlaceType.Place)
                {
                    OpenPlaceItem(data as PlaceDto);
                }
                if (placetpye == PlaceType.CulturalCenter
                 || placetpye == PlaceType.Toilet
                 || placetpye == PlaceType.Traffic)
                {
                    OpenPublicPlaceItem(data as PublicPlaceDto);
                }
            };

            // The pan runs alongside the zoom tween, both lasting 0.5 s.
            MoveToPlaceByDto(nextMapLevel, nextLoc);
            _mapPointScale.CurScale = mapTempScale;
            // 1.5 s leaves margin after the 0.5 s tweens before gestures are accepted again.
            Tools.Delay(1.5f, () =>
            {
                _mapPointScale.IsControll = true;
            });
        }

        /// <summary>
        /// 地图的停留地点发生变化
        /// </summary>
        /// <param name="leaveData"></param>
        /// <param name="stayData"></param>
        private async void OnStayPlaceChanged(PlaceDto leaveData, PlaceDto stayData)
        {
            // Any of these full-screen flows suppresses the stay popups so they do not stack on
            // them.
            if (GetGuiOpen("ExploreTapGui") || GetGuiOpen("ExploreQuestionGui") || GetGuiOpen("ExploreARGui") || GetGuiOpen("FigureGui") ||
                        GetGuiOpen("GradeDetailGui") || GetGuiOpen("ArContentGui") || GetGuiOpen("PersonTalkGui"))
                return;
            bool isStay = false;

            if (stayData != null)
            {
                //宝箱逻辑
                if (stayData.IsLuckyBox)
                {
                    // A lucky box takes priority over the grade popup; one box is added before its
                    // GUI opens.
                    isStay = true;
                    await AwardService.AddreasureBox(1);
                    GuiManager.Instance.Open<LuckyBoxGui>();
                    // Marking the place complete on the server and then redrawing lets the marker
                    // show its new state, but only when the call reports success.
                    var result = await PlaceService.SetComplete(PointStateType.Place, stayData.Id);
                    if (result.Success)
                    {
                        ShowPlaces();
                    }
                }
                //标签弹窗
                else if (stayData.PlaceGrade > 0)
                {
                    isStay = true;
                    // Only places with a positive grade get the detail popup; other places produce
                    // no popup and no feedback.
                    GuiManager.Instance.Open<GradeDetailGui>(stayData, this, -1);
                }
                // Vibration and sound happen only when a popup was opened.
                if (isStay)
                {
                    ShakeHelper.Instance.Shake();
                    // The AudioHelper is added on first use and reused later.
                    var aHelper = transform.GetComponent<AudioHelper>();
                    if (aHelper == null)
                        aHelper = gameObject.AddComponent<AudioHelper>();
                    aHelper.PlayAsync("PlacePop");
                }
            }
        }

        /// <summary>
        /// 地图的探索点发生变化
        /// </summary>
        /// <param name="leave"></param>
        /// <param name="stay"></param>
        private void OnStayExploreChanged(int leave, int stay)
        {
            // Fewer GUIs block this handler than OnStayPlaceChanged, so explore popups still open
            // over the grade and AR content screens.
            if (GetGuiOpen("ExploreTapGui") || GetGuiOpen("ExploreQuestionGui") || GetGuiOpen("ExploreARGui") || GetGuiOpen("FigureGui"))
                return;
            // Stored before redrawing so FindPointInfo passes the new value to each explore
            // marker.
            _selectExploreId = stay;
            if (stay != -1)
            {
                GuiManager.Instance.Open<ExploreGui>(_selectRouteId, stay);
            }
            else
            {
                // -1 means the user left every explore point.
                GuiManager.Instance.Close("ExploreGui");
            }
            // Redraws even when the current category is not explore; the explore loader then
            // returns without drawing.
            ShowPlaces();
        }

        private bool GetGuiOpen(string name)
        {
            // False when GetGui finds nothing for the name, otherwise the GUI's IsOpened flag.
            return GuiManager.Instance.GetGui(name) ? GuiManager.Instance.GetGui(name).IsOpened : false;
        }

        /// <summary>
        /// 地图位置有变化
        /// </summary>
        /// <param name="vector2"></param>
        private void OnMapScrollRectValueChange(Vector2 vector2)
        {
            // The negated content offset gives the window's position in content coordinates.
            rect.x = -MapContent.anchoredPosition.x;
            rect.y = -MapContent.anchoredPosition.y;
            rect.width = MapScrollRect.GetComponent<RectTransform>().rect.width;
            rect.height = MapScrollRect.GetComponent<RectTransform>().rect.height;
        }

        /// <summary>
        /// 设置底图偏移量
        /// </summary>
        private void SetMapDeltaValue()
        {
            for (var i = 0; i < MapGrounds.Count; i++)
            {
                // Each ground's localPosition is written back unchanged.
                MapGrounds[i].transform.localPosition = MapGrounds[i].transform.localPosition;
            }
        }

        /// <summary>
        /// 设置内容盒子尺寸
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private void SetMapContentWh(float width, float height)
        {
            MapContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
            MapContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
            // The collider follows the new content size with zero depth so it keeps covering the
            // map.
            MapContentBox.size = new Vector3(MapContent.sizeDelta.x, MapContent.sizeDelta.y);
        }

        /// <summary>
        /// 定位方向改变
        /// </summary>
        private void UpdateUserPosOrientation()
        {
            // Killing the previous tween each frame keeps only one rotation running, always aimed
            // at the newest target.
            UserLocation.DOKill();
            UserLocation.DOLocalRotate(_lastTargetAngle, 0.2f);
            // The compass is read about every 0.2 s; in between, the timer only counts down.
            if (_mUpdateCompassTimer >= 0)
            {
                _mUpdateCompassTimer -= Time.deltaTime;
                return;
            }

            // The 0.2 s interval matches the tween length, so each new target arrives as the last
            // turn ends.
            _mUpdateCompassTimer = 0.2f;
            var angle = UserLocation.localEulerAngles;
            // Heading runs clockwise and UI rotation counterclockwise, so it is mirrored. For
            // example a heading of 90 gives z = 270.
            angle.z = 360 - Input.compass.magneticHeading;
            _lastTargetAngle = angle;
        }

        /// <summary>
        /// 当前位置
        /// </summary>
        private void UpdateUserPos()
        {
            if (UserLocation != null)
            {
                // UserMapPos is in unscaled map units, so it is multiplied by the current zoom
                // each frame.
                UserLocation.localPosition = (Vector2)MapService.UserMapPos * _curScale;
            }
        }

        private async void OnMapScaleChange(float scale)
        {
            GameObject curMapGo = null;

            // The first call without data only starts loading; this zoom value itself is dropped.
            if (_mapDtos == null)
            {
                _mapDtos = await MapInfoService.GetMapInfos();
                return;
            }

            var curMapInfo = _mapDtos[_curMapLevel];

            // Moves at most one level per call. With Proportions 1, 2 and 4, a zoom of 2.5 from
            // level 0 moves up to level 1, but a jump straight to 5 also stops at level 1 until
            // the next call.
            if (_curMapLevel < (_mapDtos.Count - 1) && _mapDtos[_curMapLevel + 1].Proportion <= scale)
            {
                _curMapLevel++;
            }
            else if (_curMapLevel > 0 && scale < curMapInfo.Proportion)
            {
                _curMapLevel--;
            }

            // Reloaded after a possible switch so the scale below uses the new level's Proportion.
            curMapInfo = _mapDtos[_curMapLevel];
            curMapGo = MapGrounds[_curMapLevel];

            //矩形
            rect.x = -MapContent.anchoredPosition.x;
            // Kept in step with OnMapScrollRectValueChange, since zooming moves the window without
            // a scroll event.
            rect.y = -MapContent.anchoredPosition.y;
            rect.width = MapScrollRect.GetComponent<RectTransform>().rect.width;
            rect.height = MapScrollRect.GetComponent<RectTransform>().rect.height;

            for (var i = 0; i < MapGrounds.Count; i++)
            {
                // SetActive is called only when the state differs, leaving grounds that already
                // match untouched.
                if (MapGrounds[i].activeSelf != (MapGrounds[i] == curMapGo))
                    MapGrounds[i].SetActive(MapGrounds[i] == curMapGo);
            }

            //地图缩放
            curMapGo.transform.localScale = Vector3.one * scale / curMapInfo.Proportion;
            // The popup keeps the absolute zoom so it can place itself over its map position.
            InstructionPop.Scale = scale;
            // Only a real change rescales the marker, which also avoids dividing by a value equal
            // to the new one.
            if (Mathf.Abs(scale - _curScale) > 1e-6f)
            {
                // Divides by the old _curScale, so it must run before _curScale is updated below.
                // For example zoom 2 to 3 moves (100, 0) to (150, 0).
                UserLocation.anchoredPosition = UserLocation.anchoredPosition / _curScale * scale;
            }

            //内容盒子适配
            OnMapScaleSwitchLevel();

            // Written only after the content and the user marker have been rescaled from the old
            // value.
            _curScale = scale;

            // MapService receives both values so its conversions and other listeners use the same
            // level and zoom.
            MapService.curMapLevel = _curMapLevel;
            MapService.curScale = _curScale;

            //地点层级缩放
            MapPointsScale(_curMapLevel, curMapGo.transform.localScale.x);
        }

        private void OnMapScaleSwitchLevel()
        {
            // The ground scale set just before by OnMapScaleChange is the factor for the content
            // size.
            float mapScaleX = MapGrounds[_curMapLevel].transform.localScale.x;//当前缩放
            float mapScaleY = MapGrounds[_curMapLevel].transform.localScale.y;
            // Each level can use its own gesture sensitivity through its ScaleCoef.
            _mapPointScale.Rate = _mapDtos[_curMapLevel].ScaleCoef;

            switch (_curMapLevel)
            {
                case 0:
                    //内容盒子需要根据地图缩放
                    SetMapContentWh(4096 * mapScaleX, 4096 * mapScaleY);
                    break;
                case 1:
                    SetMapContentWh(4096 * mapScaleX, 4096 * mapScaleY);
                    break;
                case 2:
                    SetMapContentWh(8192 * mapScaleX, 8192 * mapScaleY);
                    break;
                default:
                    // This case is reached only if the level falls outside 0..2.
                    SetMapContentWh(ScreenUtils.BASE_W * mapScaleX, ScreenUtils.BASE_H * mapScaleY);
                    break;
            }
        }
        /// <summary>
        /// 移动距离转化为锚点值
        /// </summary>
        private void OnMoveMapCenter()
        {
            for (var i = 0; i < MapGrounds.Count; i++)
            {
                MapDto curMapInfo = _mapDtos[i];
                // Converts the pan offset into a fraction of the level's pixel size. For example
                // an offset of 512 at ground scale 1 with PixelWidth 4096 gives 0.125.
                var zeroValueX = MapContent.anchoredPosition.x / MapGrounds[_curMapLevel].transform.localScale.x / curMapInfo.PixelWidth;
                var zeroValueY = MapContent.anchoredPosition.y / MapGrounds[_curMapLevel].transform.localScale.y / curMapInfo.PixelHeight;
                // Adding 0.5 shifts from the center pivot, so the example above gives a pivot x of
                // 0.625; the current ground's scale is used for every level.
                MapGrounds[i].GetComponent<RectTransform>().pivot = new Vector2(zeroValueX + .5f, zeroValueY + .5f);
            }
        }

        /// <summary>
        /// 当前地图card缩放
        /// </summary>
        /// <param name="level"></param>
        /// <param name="scale"></param>
        private void MapPointsScale(int level, float scale)
        {
            // The inverse of the current ground's scale (zoom divided by Proportion), so markers
            // keep a steady on-screen size. For example zoom 2.5 with Proportion 2 gives 0.8.
            float scaleValue = 1.0f / _curScale * _mapDtos[_curMapLevel].Proportion;
            // Only the requested level's containers are rescaled; the other levels' markers keep
            // their last scale until their level becomes current.
            for (var i = 0; i < _mMapPosStateList[level].transform.childCount; i++)
            {
                _mMapPosStateList[level].transform.GetChild(i).localScale = scaleValue * Vector3.one;
            }
            //厕所
            for (var i = 0; i < _mOtherPlace[level].transform.childCount; i++)
            {
                _mOtherPlace[level].transform.GetChild(i).localScale = scaleValue * Vector3.one;
            }
        }

        /// <summary>
        /// 关闭地点弹窗
        /// </summary>
        private void onCloseInstruction()
        {
            // Closes only the popup; markers and the camera stay where they are.
            if (InstructionPop.gameObject.activeSelf)
                InstructionPop.gameObject.SetActive(false);
        }

        /// <summary>
        /// Finds the item already built for a group by reference, so each group appears once per
        /// level.
        /// </summary>
        private PlaceItem GetPlaceItem(List<PlaceItem> placeItems, PlaceTogetherDto placeTogetherDto)
        {
            for (int i = 0; i < placeItems.Count; i++)
                if (placeItems[i].placeTogetherDto == placeTogetherDto)
                    return placeItems[i];
            return null;
        }
        private ExploreItem GetExploreItem(List<ExploreItem> exploreItems, RouteExploreTogetherDto RouteExploreTogetherDto)
        {
            for (int i = 0; i < exploreItems.Count; i++)
                if (exploreItems[i].exploreTogetherDto == RouteExploreTogetherDto)
                    return exploreItems[i];
            return null;
        }

        /// <summary>
        /// Hides every level container without clearing its items.
        /// </summary>
        public void CloseAllPlaces()
        {
            for (int i = 0; i < _mMapPosStateList.Count; i++)
            {
                _mMapPosStateList[i].gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// 重置地图标签
        /// </summary>
        public void ResetMapPos()
        {
            // Resets every level container through ItemList.Reset.
            for (int i = 0; i < _mMapPosStateList.Count; i++)
            {
                _mMapPosStateList[i].Reset();
            }
        }
        //显示数据
        public void ShowPlaces(Action callback = null)
        {
            // The loaders are async void, so the callback runs as soon as they have started, not
            // after the markers are drawn.
            if (_placeType == PlaceType.Find)
            {
                FindPointInfo();
            }
            else if (_placeType == PlaceType.Place)
            {
                PlacePointInfo();
            }
            else if (_placeType == PlaceType.Toilet)
            {
                ToiletPointInfo();
            }
            else if (_placeType == PlaceType.CulturalCenter)
            {
                CulturalCenterPointInfo();
            }
            else if (_placeType == PlaceType.Traffic)
            {
                TrafficPointInfo();
            }
            // The callback is optional; null skips it.
            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// Unlike ShowPlaces, any other category draws nothing but still runs the callback.
        /// </summary>
        public void ShowOnlyPlaces(Action callback = null)
        {
            if (_placeType == PlaceType.Find)
            {
                FindPointInfo();
            }
            else if (_placeType == PlaceType.Place)
            {
                PlacePointInfo();
            }
            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// 成就
        /// </summary>
        private async void FindPointInfo(ExploreDto exploreDto = null)
        {
            // With a dto, only that point is drawn and no group data is loaded, so it always gets
            // its own marker.
            Debug.Log("获取所有探索点的信息");
            List<ExploreDto> exploreDtos = new List<ExploreDto>();
            List<RouteExploreTogetherDto> routeExploreTogetherDtos = new List<RouteExploreTogetherDto>();
            if (exploreDto == null)
            {
                // Route id 0 supplies explore points shared by all routes; the selected route's
                // points are appended after them.
                var exploreDtos1 = await RouteService.GetRouteExploreByIdAsync(0);
                if (exploreDtos1 != null)
                {
                    exploreDtos.AddRange(exploreDtos1);
                }
                // A null result from either route query just adds nothing.
                var exploreDtos2 = await RouteService.GetRouteExploreByIdAsync(_selectRouteId);//显示全路段
                if (exploreDtos2 != null)
                {
                    exploreDtos.AddRange(exploreDtos2);
                }
                routeExploreTogetherDtos = await RouteService.GetRouteExploreTogether();
                // Group data is required for a full redraw; without it the markers are left as
                // they are.
                if (routeExploreTogetherDtos == null)
                {
                    return;
                }
            }
            else
            {
                // routeExploreTogetherDtos stays empty here, so the grouping loop below finds no
                // match for this point.
                exploreDtos.Add(exploreDto);
            }
            // Checked after the awaits, so a category switch during loading discards these results
            // instead of overwriting the new markers.
            if (_placeType != PlaceType.Find)
            {
                return;
            }

            for (var i = 0; i < _mMapPosStateList.Count; i++)
            {
                // Set before the level is filled so OnExporeItem reads the matching level.
                _placeLevel = i;
                var mMapPosState = _mMapPosStateList[i];
                List<ExploreItem> datas = new List<ExploreItem>();
                for (int j = 0; j < exploreDtos.Count; j++)
                {
                    // Completed explore points of NoType are left off the map.
                    if (exploreDtos[j].Type == ExploreType.NoType && exploreDtos[j].isComplete)
                    {
                        continue;
                    }
                    ExploreItem exploreItem = null;
                    // An empty Together or "0" means the point is never grouped and gets its own
                    // marker on every level.
                    if (string.IsNullOrEmpty(exploreDtos[j].Together) || exploreDtos[j].Together == "0")
                    {
                        exploreItem = new ExploreItem();
                        exploreItem.exploreTogetherDto = null;
                        exploreItem.exploreDto.Add(exploreDtos[j]);
                        datas.Add(exploreItem);
                        continue;
                    }
                    bool check = false;
                    RouteExploreTogetherDto routeExploreTogetherDto = null;
                    List<int> exploreTogetherList = new List<int>(Array.ConvertAll<string, int>(exploreDtos[j].Together.Split(','), s => int.Parse(s)));
                    for (int k = 0; k < routeExploreTogetherDtos.Count; k++)
                    {
                        // A group counts only on its own layer (level + 1); if several match, the
                        // last one wins. With Together "5,7", group 5 on layer 1 and group 7 on
                        // layer 2, level 0 joins group 5, level 1 joins group 7 and level 2 shows
                        // the point alone.
                        if ((_placeLevel + 1) == routeExploreTogetherDtos[k].Layer && exploreTogetherList.Contains(routeExploreTogetherDtos[k].Id))
                        {
                            check = true;
                            routeExploreTogetherDto = routeExploreTogetherDtos[k];
                        }
                    }
                    if (check)
                    {
                        // Later members of the same group join the first item built for it, so one
                        // marker stands for all of them.
                        exploreItem = GetExploreItem(datas, routeExploreTogetherDto);
                        if (exploreItem != null)
                        {
                            exploreItem.exploreDto.Add(exploreDtos[j]);
                            continue;
                        }
                        else
                        {
                            exploreItem = new ExploreItem();
                            exploreItem.exploreDto.Add(exploreDtos[j]);
                            exploreItem.exploreTogetherDto = routeExploreTogetherDto;
                            datas.Add(exploreItem);
                            continue;
                        }
                    }
                    else
                    {
                        exploreItem = new ExploreItem();
                        exploreItem.exploreTogetherDto = null;
                        exploreItem.exploreDto.Add(exploreDtos[j]);
                        datas.Add(exploreItem);
                        continue;
                    }
                }
                // Resizes the container to the item count before each slot is refreshed by index.
                mMapPosState.Reset(datas.Count);
                for (int j = 0; j < datas.Count; j++)
                {
                    mMapPosState.Refresh<ExploreItem>(j, datas[j], OnExporeItem);
                }
            }
        }

        /// <summary>
        /// 去过的任意地方
        /// </summary>
        private async void PlacePointInfo(PlaceDto placeDto = null)
        {
            List<PlaceDto> _placeDtos = new List<PlaceDto>();
            List<PlaceTogetherDto> _placeTogetherDtos = new List<PlaceTogetherDto>();
            if (placeDto == null)
            {
                // A full redraw loads every place and the group table; either being null leaves
                // the markers unchanged.
                _placeDtos = await PlaceService.GetAllPlaces();
                _placeTogetherDtos = await PlaceService.GetPlaceTogethers();
                if (_placeDtos == null || _placeTogetherDtos == null)
                {
                    return;
                }
                // The full list is handed to MapService, but only on full loads, not for a single
                // place.
                MapService.placeDtos = _placeDtos;
            }
            else
            {
                // _placeTogetherDtos stays empty here, so the single place always gets its own
                // marker.
                _placeDtos.Add(placeDto);
            }
            // A category switch during loading drops these results.
            if (_placeType != PlaceType.Place)
            {
                return;
            }

            for (var i = 0; i < _mMapPosStateList.Count; i++)
            {
                _placeLevel = i;
                var mMapPosState = _mMapPosStateList[i];
                List<PlaceItem> datas = new List<PlaceItem>();
                for (int j = 0; j < _placeDtos.Count; j++)
                {
                    PlaceItem placeItem = null;
                    // Same grouping rules as FindPointInfo, using the place group table.
                    if (string.IsNullOrEmpty(_placeDtos[j].Together) || _placeDtos[j].Together == "0")
                    {
                        placeItem = new PlaceItem();
                        placeItem.placeTogetherDto = null;
                        placeItem.placeDto.Add(_placeDtos[j]);
                        datas.Add(placeItem);
                        continue;
                    }
                    bool check = false;
                    PlaceTogetherDto placeTogetherDto = null;
                    // A non-numeric id in Together makes int.Parse throw and stops the whole
                    // redraw.
                    List<int> placeTogetherList = new List<int>(Array.ConvertAll<string, int>(_placeDtos[j].Together.Split(','), s => int.Parse(s)));
                    for (int k = 0; k < _placeTogetherDtos.Count; k++)
                    {
                        if ((_placeLevel + 1) == _placeTogetherDtos[k].Layer && placeTogetherList.Contains(_placeTogetherDtos[k].Id))
                        {
                            check = true;
                            placeTogetherDto = _placeTogetherDtos[k];
                        }
                    }
                    if (check)
                    {
                        placeItem = GetPlaceItem(datas, placeTogetherDto);
                        if (placeItem != null)
                        {
                            placeItem.placeDto.Add(_placeDtos[j]);
                            continue;
                        }
                        else
                        {
                            placeItem = new PlaceItem();
                            placeItem.placeDto.Add(_placeDtos[j]);
                            placeItem.placeTogetherDto = placeTogetherDto;
                            datas.Add(placeItem);
                            continue;
                        }
                    }
                    else
                    {
                        placeItem = new PlaceItem();
                        placeItem.placeTogetherDto = null;
                        placeItem.placeDto.Add(_placeDtos[j]);
                        datas.Add(placeItem);
                        continue;
                    }
                }
                // Each level's container is resized to that level's item count, which can differ
                // per level because grouping depends on the layer.
                mMapPosState.Reset(datas.Count);
                for (int j = 0; j < datas.Count; j++)
                {
                    mMapPosState.Refresh<PlaceItem>(j, datas[j], OnPlaceItem);
                }
            }
        }

        /// <summary>
        /// 厕所
        /// </summary>
        private async void ToiletPointInfo()
        {
            for (var i = 0; i < _mMapPosStateList.Count; i++)
            {
                _placeLevel = i;
                var mMapPosState = _mMapPosStateList[i];

                // Queried again for every level; type 1 is used for toilets here.
                var datas = await PublicPlaceService.GetPublicPlacesByType(1);//厕所
                if (datas == null) return;
                // A null result or a category switch stops the loop, leaving the remaining levels
                // with their old markers.
                if (_placeType != PlaceType.Toilet) return;

                mMapPosState.Reset(datas.Count);
                for (int j = 0; j < datas.Count; j++)
                {
                    mMapPosState.Refresh<PublicPlaceDto>(j, datas[j], OnPublicPlaceItem);
                }
            }
        }

        /// <summary>
        /// 文化馆
        /// </summary>
        private async void CulturalCenterPointInfo()
        {
            for (var i = 0; i < _mMapPosStateList.Count; i++)
            {
                _placeLevel = i;
                var mMapPosState = _mMapPosStateList[i];
                List<PublicPlaceDto> allmplaceDtos = new List<PublicPlaceDto>();
                // Type 3 for cultural centers; a null result becomes an empty list, so the level's
                // markers are cleared instead of kept.
                var datas = await PublicPlaceService.GetPublicPlacesByType(3);//文化厅
                if (datas != null)
                {
                    allmplaceDtos.AddRange(datas);
                }
                if (_placeType != PlaceType.CulturalCenter)
                {
                    return;
                }
                // The same list is drawn on every level without grouping.
                mMapPosState.Reset(allmplaceDtos.Count);
                for (var j = 0; j < allmplaceDtos.Count; j++)
                {
                    mMapPosState.Refresh<PublicPlaceDto>(j, allmplaceDtos[j], OnPublicPlaceItem);
                }
            }
        }

        /// <summary>
        /// 交通
        /// </summary>
        private async void TrafficPointInfo()
        {
            for (var i = 0; i < _mMapPosStateList.Count; i++)
            {
                _placeLevel = i;
                var mMapPosState = _mMapPosStateList[i];
                List<PublicPlaceDto> allmplaceDtos = new List<PublicPlaceDto>();
                // Type 2 for traffic; as with cultural centers, null clears the markers.
                var datas = await PublicPlaceService.GetPublicPlacesByType(2);//交通
                if (datas != null)
                {
                    allmplaceDtos.AddRange(datas);
                }

                if (_placeType != PlaceType.Traffic)
                {
                    return;
                }
                mMapPosState.Reset(allmplaceDtos.Count);
                for (var j = 0; j < allmplaceDtos.Count; j++)
                {
                    mMapPosState.Refresh<PublicPlaceDto>(j, allmplaceDtos[j], OnPublicPlaceItem);
                }
            }
        }

        /// <summary>
        /// 实例化item
        /// </summary>
        /// <param name="data"></param>
        /// <param name="goItem"></param>
        private void OnExporeItem(ExploreItem data, GameObject goItem)
        {
            // The marker component is added on first use and reused on later refreshes.
            var item = goItem.GetComponent<ItemExplore>();
            if (item == null)
                item = goItem.AddComponent<ItemExplore>();
            // The item gets the selected route and explore ids so it can show their state, plus
            // _placeLevel, which must already name this level.
            item.Init(this, data, goItem, _mapDtos, _placeLevel, _selectRouteId, _selectExploreId);
        }
        private void OnPlaceItem(PlaceItem data, GameObject goItem)
        {
            var item = goItem.GetComponent<ItemPlace>();
            if (item == null)
                item = goItem.AddComponent<ItemPlace>();
            // The level's Proportion lets the item convert its stored position into that level's
            // pixels.
            item.Init(this, data, goItem, _mapDtos[_placeLevel].Proportion);
        }
        private void OnPublicPlaceItem(PublicPlaceDto data, GameObject goItem)
        {
            var item = goItem.GetComponent<ItemPublicPlace>();
            if (item == null)
                item = goItem.AddComponent<ItemPublicPlace>();
            item.Init(data, goItem, _mapDtos[_placeLevel].Proportion);
            // Overwrites any earlier click handler on the reused object; every public place zooms
            // at the current level and then opens its popup.
            EventTriggerListener.Get(goItem).OnClickCallback = (go) =>
            {
                OnChangeScaleSlerp(_curMapLevel, data.PosInUnityMapUI, PlaceType.CulturalCenter, data);
            };
        }

        private void OpenPlaceItem(PlaceDto data, bool noneClick = false)
        {
            //标签弹窗
            Publish(new PublicPlaceHideEvent());
            // Other markers are told to hide their popups through PublicPlaceHideEvent before the
            // popup is configured for this place.
            InstructionPop.SetType(PlaceType.Place, noneClick, data);
            InstructionPop.gameObject.SetActive(true);
            InstructionPop.SetData(data);
            InstructionPop.Scale = _curScale;
            // The unscaled map position and the current zoom let the popup place itself over the
            // point.
            InstructionPop.MapPos = data.PosInUnityMapUI.ToVector2();
        }

        private void OpenPublicPlaceItem(PublicPlaceDto data, bool noneClick = false)
        {
            //标签弹窗
            Publish(new PublicPlaceHideEvent());
            var pItem = data;
            // Type 2 maps to traffic and type 1 to toilet; any other type gets the cultural center
            // popup.
            if (pItem.Type == 2)
            {
                InstructionPop.SetType(PlaceType.Traffic, noneClick);
            }
            else if (pItem.Type == 1)
            {
                InstructionPop.SetType(PlaceType.Toilet, noneClick);
            }
            else
            {
                InstructionPop.SetType(PlaceType.CulturalCenter, noneClick);
            }
            InstructionPop.gameObject.SetActive(true);
            InstructionPop.SetPublicPlaceData(data);
            InstructionPop.Scale = _curScale;
            InstructionPop.MapPos = data.PosInUnityMapUI.ToVector2();
        }

        private void OpenExploreItem(ExploreDto data, bool noneClick = false)
        {
            //标签弹窗
            Publish(new PublicPlaceHideEvent());
            // Unlike places, the explore data is not passed to SetType but set separately below.
            InstructionPop.SetType(PlaceType.Find, noneClick);
            InstructionPop.gameObject.SetActive(true);
            InstructionPop.SetExploreItemData(data);
            InstructionPop.Scale = _curScale;
            InstructionPop.MapPos = data.PosInUnityMapUI.ToVector2();
        }
        public void SetActivePath()
        {
            // Null entries are skipped, so a missing overlay does not stop the rest.
            for (var i = 0; i < _mRouteList.Count; i++)
            {
                if (_mRouteList[i] != null)
                {
                    _mRouteList[i].gameObject.SetActive(true);
                }
            }
        }

        public void SetHidePath()
        {
            // Mirror of SetActivePath: the same loop, but it hides each overlay.
            for (var i = 0; i < _mRouteList.Count; i++)
            {
                if (_mRouteList[i] != null)
                {
                    _mRouteList[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
