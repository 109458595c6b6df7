/*
 * Tracks the visitor's position on the Unity map and raises events when the visitor comes within
 * range of a place or an explore point. Network and login events load the map info and places, and
 * each map's two reference location/pixel pairs are registered with UnityMapPosService;
 * UpdateLocation then converts the latest GPS reading into UserMapPos. On every LateUpdate in
 * which that position changed, the nearest open place within 25 units and the nearest open explore
 * point within 50 units are recomputed. When either differs from the stored one,
 * OnStayPlaceChanged or OnStayExploreChanged fires.
 */
using System;
using DG.Tweening;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using FensaBex.TaldeTec;
using UnityEngine.SceneManagement;
using FensaBex.Common;
using System.Collections.Generic;
namespace TaldeTec
{
    /// <summary>
    /// 地图服务
    /// 主要用于获取脚本，而不是用于请求数据
    /// </summary>
    public class MapService : MapServiceBase
    {
        [Inject]
        public MapInfoService MapInfoService { get; set; }

        [Inject]
        public LBSService LBSService { get; set; }

        [Inject]
        public RouteService RouteService { get; set; }

        [Inject]
        public PlaceService PlaceService { get; set; }

        [Inject]
        public PublicPlaceService PublicPlaceService { get; set; }

        public static MapService Instance;

        /// <summary>
        /// 游客的位置，申请定位权限后才刷新该位置
        /// 经过相似度匹配后的位置
        /// </summary>
        public UnityEngine.Vector2 UserMapPos { get; private set; }

        /// <summary>
        /// Starts far from any real position, so the first non-zero UserMapPos counts as a move and
        /// runs the arrival checks.
        /// </summary>
        private Vector2 preUserMapPos = new Vector2(-100000, -100000);

        public float curScale = 1;

        /// <summary>
        /// Selects the map size used by IsUserPosInArea: levels 0 and 1 use 4096 and level 2 uses
        /// 8192.
        /// </summary>
        public int curMapLevel = 0;

        public int ArrivePlaceId
        {
            get
            {
                return arrivePlaceId;
            }

            set
            {
                arrivePlaceId = value;
            }
        }

        /// <summary>
        /// 记录游客当前所在的位置
        /// </summary>
        private PlaceDto arrivePlaceDto;

        public PlaceDto ArrivePlaceDto
        {
            get
            {
                return arrivePlaceDto;
            }

            set
            {
                arrivePlaceDto = value;
            }
        }

        /// <summary>
        /// Stays -1 until the ArrivePlaceId setter is used; the arrival checks in this class track
        /// ArrivePlaceDto instead.
        /// </summary>
        private int arrivePlaceId = -1;

        /// <summary>
        /// Arrival radius for places, in the units returned by DistanceLocation, which are map
        /// distance divided by 4.32; 25 units is 108 map units.
        /// </summary>
        private const float ArriveMinDis = 25.0f;

        private DateTime preTime = DateTime.Now;

        /// <summary>
        /// 前后两个区域的切换事件，初始化若不在景点区域内为null
        /// </summary>
        public event Action<PlaceDto, PlaceDto> OnStayPlaceChanged;

        /// <summary>
        /// -1 means the visitor is inside no explore point; logout resets it to -1.
        /// </summary>
        private int arriveExploreId = -1;

        public int ArriveExploreId
        {
            get
            {
                return arriveExploreId;
            }

            set
            {
                arriveExploreId = value;
            }
        }

        public event Action<int, int> OnStayExploreChanged;

        /// <summary>
        /// Arrival radius for explore points, 216 map units, so explore points trigger from twice
        /// the distance of places.
        /// </summary>
        private const float ExploreMinDis = 50f;

        private bool isLoaded;

        private Vector2 mMapSize;
        
        /// <summary>
        /// Filled once by InitMap; while it is null, InitPlace registers no reference points.
        /// </summary>
        public List<MapDto> mapDtos;

        /// <summary>
        /// 全部景点信息，表的查询视野不一样，读取需要不一样
        /// </summary>
        public List<PlaceDto> placeDtos;

        /// <summary>
        /// 探索列表
        /// </summary>
        public List<ExploreDto> mExploreDto;

        public override void Setup()
        {
            base.Setup();
            Instance = this;
            Input.compass.enabled = true;
        }

        public override void Loaded()
        {
            base.Loaded();
            // Each network check calls InitMap again, which fetches only while the map info is
            // still missing.
            this.OnEvent<CheckNetworkEvent>().Subscribe(p =>
            {
                InitMap();
                LocationManager.InitInstance();
            });

            // 登录后重新加载景点，因为景点需要token信息
            this.OnEvent<LoginEvent>().Subscribe(p =>
            {
                // Clearing the current place makes the first arrival after login report null as
                // the place that was left.
                arrivePlaceDto = null;
                InitPlace();
            });

            this.OnEvent<LogoutEvent>().Subscribe(p =>
            {
                // With placeDtos null, LateUpdate stops checking places until a later login loads
                // them again.
                placeDtos = null;
                this.LBSService.Offset = Vector2.zero;
                arriveExploreId = -1;
            });

            this.LBSService.StartGps();
            // LateUpdate runs no checks until this flag is set, so arrivals are only tested after
            // the subscriptions and the GPS have started.
            isLoaded = true;
        }

        public void UpdateLocation(double lng = -1.0, double lat = -1.0)
        {
            // The -1 defaults are passed on to LBSService; UnityMapPosService then gets 0 first,
            // followed by the y and then the x of the returned vector.
            Vector2 lastLoc = LBSService.GetLastLocationInfo(lng, lat);
            UserMapPos = UnityMapPosService.Instance.GetUnityMapPos(0, lastLoc.y, lastLoc.x);
        }

        void LateUpdate()
        {
            // A zero position means no location has arrived yet, so both the checks and the update
            // of the stored previous position are skipped.
            if (UserMapPos == Vector2.zero)
                return;

            // Checks run only on frames where the position differs from the previous frame's.
            if (isLoaded && preUserMapPos != UserMapPos)
            {
                if (placeDtos != null)
                    CheckArrivePlaceAsync();

                if (mExploreDto != null)
                    CheckArriveExploreAsync();
            }

            preUserMapPos = UserMapPos;
            preTime = DateTime.Now;
        }

        private async void InitMap()
        {
            // If the fetch returns null, the next CheckNetworkEvent tries again.
            if (mapDtos == null)
            {
                mapDtos = await MapInfoService.GetMapInfos();
                InitPlace();
            }
        }

        private async void InitPlace()
        {
            // Runs once the map info has arrived and again on login, since the places' completion
            // is per user.
            placeDtos = await PlaceService.GetAllPlaces(true);
            // The public places result is not kept here; it is awaited so that loading finishes
            // before the reference points are added.
            await PublicPlaceService.GetPublicPlaces();
            // Without the map info (or the places) the reference points are not added.
            if (mapDtos == null || placeDtos == null)
            {
                return;
            }

            var mapDtoCount = mapDtos.Count;
            // Each map adds one pair of reference location/pixel points; when InitPlace runs
            // again, as it does on login, AddLocationInfos is called again for every map.
            for (int i = 0; i < mapDtoCount; i++)
            {
                var tmpref = new RefLocInfos(
                    new RefLoc(mapDtos[i].ReferenceLoc1, mapDtos[i].ReferencePixel1),
                    new RefLoc(mapDtos[i].ReferenceLoc2, mapDtos[i].ReferencePixel2));
                UnityMapPosService.Instance.AddLocationInfos(tmpref);
            }
        }

        /// <summary>
        /// 初始化探索开始
        /// </summary>
        public async void InitExploreDto(int routeId)
        {
            // The list is replaced before the awaits, so while loading runs LateUpdate sees an
            // empty list and finds no explore point.
            mExploreDto = new List<ExploreDto>();

            //默认添加通用id 0
            var tmp = await RouteService.GetRouteExploreByIdAsync(0);
            if (tmp != null)
            {
                mExploreDto.AddRange(tmp);
            }

            // Explore points of the route are appended after the shared ones with route id 0; a
            // null reply from either call adds nothing.
            tmp = await RouteService.GetRouteExploreByIdAsync(routeId);
            if (tmp != null)
            {
                mExploreDto.AddRange(tmp);
            }
        }

        /// <summary>
        /// Returns the given id when a place with that id exists in placeDtos, otherwise -1.
        /// </summary>
        private int GetIdByPlaceId(int PlaceId)
        {
            foreach (PlaceDto tmp in placeDtos)
            {
                if (tmp.Id == PlaceId)
                {
                    return tmp.Id;
                }
            }
            return -1;
        }

        private PlaceDto ArrivePlace(UnityEngine.Vector2 userPosOnUnityMap)
        {
            // Outside the map area no place can be reached.
            if (!IsUserPosInArea())
            {
                return null;
            }

            var dics = new Dictionary<PlaceDto, float>();

            if (placeDtos == null)
            {
                return null;
            }

            foreach (var placeDto in placeDtos)
            {
                // Completed places never count, and grade 0 places count only when they are lucky
                // boxes.
                if (placeDto.IsComplete) continue;
                if (placeDto.PlaceGrade == 0 && !placeDto.IsLuckyBox) continue;

                // Places with an empty position string are skipped; the others are parsed into a
                // Vector2 before measuring.
                if (placeDto.PosInUnityMapUI != "")
                {
                    // For example, a place 86.4 map units away gives 86.4 / 4.32 = 20, which is
                    // under 25 and so counts as reached.
                    int distance = DistanceLocation(0, placeDto.PosInUnityMapUI.ToVector2().Value);
                    if (distance < ArriveMinDis)
                    {
                        // Keeps the first distance if the same place occurs twice in placeDtos.
                        if (!dics.ContainsKey(placeDto))
                            dics.Add(placeDto, distance);
                    }
                }
            }

            //与所有地点的距离进行比较
            float tmpC = 1000000f;
            // The nearest candidate wins; because the comparison is strict, a tie keeps the entry
            // met first.
            if (dics.Count > 0)
            {
                PlaceDto tmpDto = new PlaceDto();
                foreach (var de in dics)
                {
                    if (de.Value < tmpC)
                    {
                        tmpC = de.Value;
                        tmpDto = de.Key;
                    }
                }

                // A winner whose Id is 0 is not reported as an arrival.
                if (tmpDto.Id != 0)
                {
                    return tmpDto;
                }
            }

            return null;
        }

        private int HadExplore(UnityEngine.Vector2 userPosOnUnityMap)
        {
            if (!IsUserPosInArea())
            {
                return -1;
            }

            var dics = new Dictionary<ExploreDto, float>();

            if (mExploreDto == null)
            {
                return -1;
            }

            foreach (var placeDto in mExploreDto)
            {
                // Finished explore points are ignored, and explore positions are already Vector2
                // values, so no parsing is needed.
                if (placeDto.isComplete) continue;

                int distance = DistanceLocation(1, placeDto.PosInUnityMapUI);
                if (distance < ExploreMinDis)
                {
                    if (!dics.ContainsKey(placeDto))
                        dics.Add(placeDto, distance);
                }
            }

            //与所有地点的距离进行比较
            float tmpC = 1000000f;
            // Stays null when no explore point is in range, which makes the method return -1.
            ExploreDto tmpDto = null;
            if (dics.Count > 0)
            {
                foreach (var de in dics)
                {
                    if (de.Value < tmpC)
                    {
                        tmpC = de.Value;
                        tmpDto = de.Key;
                    }
                }
            }

            if (tmpDto != null)
            {
                return tmpDto.Id;
            }

            return -1;
        }

        void CheckArrivePlaceAsync()
        {
            var newDto = ArrivePlace(UserMapPos);
            // Places are compared by reference, so a new object with the same Id replaces the
            // stored one without raising the event.
            if (ArrivePlaceDto != newDto)
            {
                if (newDto != null)
                {
                    if (ArrivePlaceDto != null)
                    {
                        if (newDto.Id != ArrivePlaceDto.Id)
                        {
                            if (OnStayPlaceChanged != null)
                                OnStayPlaceChanged(ArrivePlaceDto, newDto);
                            Debug.Log(string.Format("离开景点ID = {0}, 到达景点ID = {1}", ArrivePlaceDto.Id, newDto.Id));
                        }
                    }
                    else
                    {
                        // A first arrival, with no previous place, reports null as the place left.
                        if (OnStayPlaceChanged != null)
                            OnStayPlaceChanged(null, newDto);
                    }
                    ArrivePlaceDto = newDto;
                }
                else
                {
                    // Leaving every place reports the old place together with null.
                    if (OnStayPlaceChanged != null)
                        OnStayPlaceChanged(ArrivePlaceDto, null);
                    ArrivePlaceDto = newDto;
                }
            }
        }

        void CheckArriveExploreAsync()
        {
            int newId = HadExplore(UserMapPos);
            // The event receives the old and the new id, and either of them may be -1.
            if (newId != ArriveExploreId)
            {
                if (OnStayExploreChanged != null)
                    OnStayExploreChanged(ArriveExploreId, newId);
                Debug.Log(string.Format("离开探索ID = {0}, 到达探索ID = {1}", ArriveExploreId, newId));
                ArriveExploreId = newId;
            }
        }

        public bool IsUserPosInArea()
        {
            if (this.curMapLevel == 0)
            {
                // Any other level keeps the size from the previous call; before the first call the
                // size is zero, which only the origin passes.
                mMapSize = new Vector2(4096, 4096);
            }
            else if (this.curMapLevel == 1)
            {
                mMapSize = new Vector2(4096, 4096);
            }
            else if (this.curMapLevel == 2)
            {
                mMapSize = new Vector2(8192, 8192);
            }

            // The bounds are centred on the origin: at level 2 the position (-8000, 100) is
            // inside, while at level 0 it is outside.
            bool b0 = Mathf.Abs(UserMapPos.x) <= mMapSize.x;
            bool b1 = Mathf.Abs(UserMapPos.y) <= mMapSize.y;

            return b0 && b1;
        }

        /// <summary>
        /// 获取两端的距离，一个是用户位置，另一个是点的位置
        /// </summary>
        public int DistanceLocation(int lvl, string locStr)
        {
            if (!IsUserPosInArea())
            {
                // Outside the area this overload returns -1; ArrivePlace and HadExplore already
                // return early in that case.
                return -1;
            }

            var loc = locStr.ToVector2().Value;
            float dis_x = Mathf.Abs(UserMapPos.x - loc.x);
            float dis_y = Mathf.Abs(UserMapPos.y - loc.y);

            // Euclidean map distance divided by 4.32 and truncated toward zero; for example, an
            // offset of (12.96, 17.28) is 21.6 map units, which gives 5.
            return (int)(Mathf.Sqrt(dis_x * dis_x + dis_y * dis_y) / 4.32f);
        }

        /// <summary>
        /// 获取两端的距离，计算用的是unity空间位置
        /// </summary>
        public int DistanceLocation(int lvl, UnityEngine.Vector2 loc)
        {
            if (!IsUserPosInArea())
            {
                // This overload returns 0 outside the area, while the string overload returns -1.
                return 0;
            }

            float dis_x = Mathf.Abs(UserMapPos.x - loc.x);
            float dis_y = Mathf.Abs(UserMapPos.y - loc.y);

            // Uses the same scaling as the string overload, so places and explore points are
            // measured in the same units.
            return (int)(Mathf.Sqrt(dis_x * dis_x + dis_y * dis_y) / 4.32f);
        }
    }
}
