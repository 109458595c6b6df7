/*
 * Builds the route list with each route's texts, images, browse count and completion, and keeps
 * the header and the chosen mark in step with the main route. On entry the main route comes from
 * the nearest explore point the first time, and from RouteService after that.
 * RefreshRouteListEvent, SetMainRouteEvent and ResetMainRouteLoginEvent update the list later. The
 * route list is cached and items are reused by position, while _routeItemDic and _lastRouteId let
 * a main route change move the chosen mark. Each rebuild or change publishes
 * RefreshRouteItemsEvent with a copy of the items.
 */
using System.Collections.Generic;
using System.Linq;
using TaldeTec;
using TaldeTecApi.DTO;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using UniRx;

// ReSharper disable once CheckNamespace
public class RouteElementController : RouteElementControllerBase
{
    private RouteElementViewModel _routeViewModel;
    /// <summary>
    /// Cached after the first non-null fetch; a null result is fetched again on the next refresh.
    /// </summary>
    private List<RouteDto> _routes;
    /// <summary>
    /// Maps a route id to its item. It is filled only when RefreshRouteList creates an item, so
    /// reused items keep their first id.
    /// </summary>
    private Dictionary<int, RouteItemViewModel> _routeItemDic = new Dictionary<int, RouteItemViewModel>();
    /// <summary>
    /// The route currently marked chosen, which ResetMainRouteHandle unmarks when another route is
    /// set.
    /// </summary>
    private int _lastRouteId;

    [Inject]
    public RouteService RouteService { get; set; }

    [Inject]
    public SettingService SettingService { get; set; }

    [Inject]
    public ImageCacheService ImageCacheService { get; set; }
    public override void Setup()
    {
        base.Setup();
        this.OnEvent<RefreshRouteListEvent>().Subscribe(RefrehRouteListHandle);
        this.OnEvent<SetMainRouteEvent>().Subscribe(ResetMainRouteHandle);
        this.OnEvent<ResetMainRouteLoginEvent>().Subscribe(ResetMainRouteWhenLoginhandle);
    }

    /// <summary>
    /// On the first entry the nearest explore point's route becomes the main route.
    /// </summary>
    public override void InitializeRouteElement(RouteElementViewModel viewModel)
    {
        base.InitializeRouteElement(viewModel);
        _routeViewModel = viewModel;
        // IsNotFirstEnter selects the path. FirstInMap sets it to true, so only the first entry
        // takes the nearest-explore branch.
        if (SettingService.IsNotFirstEnter)
        {
            NormalInMap();
        }
        else
        {
            FirstInMap();
        }
    }

    private void RefrehRouteListHandle(RefreshRouteListEvent evt)
    {
        // Only a route list that has been made is refreshed.
        if (_routeViewModel != null)
        {
            NormalInMap();
        }
    }

    private async void FirstInMap()
    {
        var exploreDto = await RouteService.GetMinExplore();
        int mainRouteId;
        // With no explore point found, the first entry falls back to the stored main page route
        // and sets nothing.
        if (exploreDto == null)
        {
            mainRouteId = await RouteService.GetMainpageRouteId();
        }
        else
        {
            mainRouteId = await RouteService.GetRouteIdByExploreId(exploreDto.Id);
            await RouteService.SetMainRoute(mainRouteId);
            // The map shows the new main route's points, as after the route list's Sure.
            Publish(new ClickSelectPathEvent { RouteName = (await RouteService.GetRouteById(mainRouteId)).PictureName });
        }
        SettingService.IsNotFirstEnter = true;
        RefreshRouteList(mainRouteId);
        _lastRouteId = mainRouteId;
    }

    private async void NormalInMap()
    {
        var mainRouteId =await RouteService.GetMainpageRouteId();
        RefreshRouteList(mainRouteId);
        _lastRouteId = mainRouteId;
    }

    private async void RefreshRouteList(int mainRouteId)
    {
        _routes = _routes ?? await RouteService.GetRoute();
        if (_routes == null)
        {
            return;
        }
        // Explore states and browse counts are indexed by position i, so both lists must follow
        // the order of _routes.
        var allRouteExploresSate = await RouteService.GetAllRouteExploreStates();
        var routeBrows = await this.RouteService.GetRoutesBrowse();
        for (var i = 0; i < _routes.Count; i++)
        {
            // The header changes only for the main route. Without an ImageName, its icon keeps the
            // current texture.
            if (mainRouteId == _routes[i].Id)
            {
                _routeViewModel.Name = _routes[i].Name;
                if (!string.IsNullOrEmpty(_routes[i].ImageName))// 如果为空则为默认底图
                {
                    _routeViewModel.Icon = await ImageCacheService.LoadTexture2DFromServer(_routes[i].ImageName);
                }
            }

            RouteItemViewModel viewModel;
            // Items are reused by position, so a later refresh updates the same items and adds
            // none while the route count is unchanged.
            if (_routeViewModel.RouteItems.Count > i)
            {
                viewModel = _routeViewModel.RouteItems[i];
            }
            else
            {
                viewModel = this.CreateViewModel<RouteItemViewModel>();
                _routeViewModel.RouteItems.Add(viewModel);
                _routeItemDic.Add(_routes[i].Id, viewModel);
            }
            viewModel.RouteId = _routes[i].Id;
            viewModel.Name = _routes[i].Name;
            viewModel.IsChoose = _routes[i].Id == mainRouteId;
            if (routeBrows != null)
            {
                viewModel.Browse = routeBrows[i].ToString();
            }
            viewModel.Intro = _routes[i].Introduction;
            viewModel.PicName = _routes[i].PictureName;
            viewModel.RecommendTime = string.Format("预计游玩{0}分钟", _routes[i].RecommendTime);

            if (!string.IsNullOrEmpty(_routes[i].ImageName))// 如果为空则为默认底图
            {
                viewModel.Icon = await ImageCacheService.LoadTexture2DFromServer(_routes[i].ImageName);
            }
            if (!string.IsNullOrEmpty(_routes[i].BackgroundName))// 如果为空则为默认底图
            {
                viewModel.Bg = await ImageCacheService.LoadTexture2DFromServer(_routes[i].BackgroundName);
            }

            if (allRouteExploresSate != null)
            {
                var routeExploresSate = allRouteExploresSate[i];
                float completeNum = 0;
                for (var j = 0; j < routeExploresSate.Count; j++)
                {
                    if (routeExploresSate[j].IsComplete)
                    {
                        completeNum += 1;
                    }
                }
                // Completion is the share of completed points, and 0 for a route with none. For
                // example, 3 of 4 complete gives Process 0.75 and ProcessShow 3/4.
                viewModel.Process = routeExploresSate.Count == 0 ? 0 : completeNum / routeExploresSate.Count;
                viewModel.ProcessShow = string.Format("{0}/{1}", completeNum, routeExploresSate.Count);
            }
            else
            {
                viewModel.Process = 0;
                // Without state data, each route asks for its explore count separately and shows
                // none complete.
                viewModel.ProcessShow = string.Format("{0}/{1}", 0, await RouteService.GetRoutesExploreNum(_routes[i].Id));
            }
        }
        this.Publish(new RefreshRouteItemsEvent
        {
            RouteItems =  _routeViewModel.RouteItems.ToList()
        });
    }

    private void ResetMainRouteWhenLoginhandle(ResetMainRouteLoginEvent evt)
    {
        // Reapplies the main route id kept in SettingService, as if a SetMainRouteEvent had
        // arrived.
        ResetMainRouteHandle(new SetMainRouteEvent { RouteId = this.SettingService.MainRouteId });
    }

    private async void ResetMainRouteHandle(SetMainRouteEvent evt)
    {
        // The main route is stored on the server before the view model check, so it is set even
        // when no list exists.
        await RouteService.SetMainRoute(evt.RouteId);
        if (_routeViewModel == null)
        {
            return;
        }
        // Both the new id and _lastRouteId must be in _routeItemDic, which RefreshRouteList fills
        // as it creates items.
        _routeViewModel.Icon = _routeItemDic[evt.RouteId].Icon;
        _routeItemDic[evt.RouteId].IsChoose = true;
        _routeItemDic[_lastRouteId].IsChoose = false;
        _lastRouteId = evt.RouteId;
        var routeBrows = await this.RouteService.GetRoutesBrowse();
        if (routeBrows == null)
        {
            return;
        }
        // The loop marks every item by route id and refreshes browse counts by position. A null
        // browse list returns before this point, keeping the marks set just above.
        for (int i = 0; i < _routeViewModel.RouteItems.Count; i++)
        {
            if (_routeViewModel.RouteItems[i].RouteId == evt.RouteId)
            {
                _routeViewModel.Name = _routeViewModel.RouteItems[i].Name;
            }
            _routeViewModel.RouteItems[i].Browse = routeBrows[i].ToString();
            _routeViewModel.RouteItems[i].IsChoose = _routeViewModel.RouteItems[i].RouteId == evt.RouteId;
        }
        this.Publish(new RefreshRouteItemsEvent
        {
            RouteItems = _routeViewModel.RouteItems.ToList()
        });
    }
}
