/*
 * Builds the home page's explore list for the main route and publishes it through RefreshExplores.
 * InitializeExploreList and RefreshRouteExploreListEvent both lead to InitData. InitData resolves
 * the main route id and fills two per-route caches on first use; on later calls it only refreshes
 * the cached points' completion flags. Each run rebuilds ExploreItems, counts completed points
 * into Complete and Process, and publishes a copy sorted with completed points first. The event
 * handler does nothing until a view model has been initialized, because InitData works on the
 * stored one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TaldeTec;
using TaldeTecApi.DTO;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using UnityEngine;

public class ExploreListController : ExploreListControllerBase
{
    private ExploreListViewModel _exploreListViewModel;
    private const string PlayTimeFormat = "预计游玩{0}分钟";
    private const string ProcessFormat = "{0}/{1}";

    /// <summary>
    /// Maps an explore's Type to its event labels, and SubType is 1-based: Type 2 with SubType 1
    /// takes the first label of the second array. A Type or SubType outside the table throws while
    /// items are built.
    /// </summary>
    private readonly Dictionary<int, string[]> _eventTypeStrDics = new Dictionary<int, string[]>
    {
        {1,new [] {"人物踪迹","文化驿站","录音带"}},
        {2,new [] { "历史物件","幸运盒"}},

    };

    /// <summary>
    /// Routes and their explore points are cached by route id, so each is fetched once per
    /// controller.
    /// </summary>
    private readonly Dictionary<int, RouteDto> _routeDic = new Dictionary<int, RouteDto>();

    private readonly Dictionary<int, List<ExploreDto>> _routeExploreDic = new Dictionary<int, List<ExploreDto>>();



    [Inject]
    public PlaceService PlaceService { get; set; }

    [Inject]
    public RouteService RouteService { get; set; }
    public override void Setup()
    {
        base.Setup();
        this.OnEvent<RefreshRouteExploreListEvent>().Subscribe(RefreshDataHandle);
    }
    public override void InitializeExploreList(ExploreListViewModel viewModel)
    {
        base.InitializeExploreList(viewModel);
        _exploreListViewModel = viewModel;
        RefreshList(_exploreListViewModel);
    }

    private void RefreshDataHandle(RefreshRouteExploreListEvent evt)
    {
        if (_exploreListViewModel == null)
        {
            return;
        }
        InitData(_exploreListViewModel);
    }

    private void RefreshList(ExploreListViewModel viewModel)
    {
        InitData(viewModel);
        // InitData is not awaited, so this publishes whatever items the view model holds right
        // now. InitData publishes again, sorted, once its awaits complete.
        this.Publish(new RefreshExplores
        {
            ExploreItems = viewModel.ExploreItems.ToList()
        });
    }

    async void InitData(ExploreListViewModel viewModel)
    {
        var mainRouteId = await RouteService.Instance.GetMainpageRouteId();
        viewModel.RouteId = mainRouteId;
        if (!_routeDic.ContainsKey(mainRouteId))
        {
            var route = await RouteService.GetRouteById(mainRouteId);
            if (route == null) return;
            _routeDic.Add(mainRouteId, route);
        }

        viewModel.RouteName = _routeDic[mainRouteId].Name;
        viewModel.PlayTime = string.Format(PlayTimeFormat, _routeDic[mainRouteId].RecommendTime);
        if (!_routeExploreDic.ContainsKey(mainRouteId))
        {
            var dt = await RouteService.GetRouteExploreByIdAsync(viewModel.RouteId);
            if (dt == null) return;
            _routeExploreDic.Add(mainRouteId, dt);
        }
        else
        {
            // Later runs reuse the cached points and copy only their completion flags, matched by
            // position to the returned state list.
            var dt = await RouteService.GetRouteExploreStates(viewModel.RouteId);
            for (int i = 0; i < _routeExploreDic[viewModel.RouteId].Count; i++)
            {
                _routeExploreDic[viewModel.RouteId][i].isComplete = dt[i].IsComplete;
            }
        }

        var completeNum = 0;
        viewModel.ExploreItems.Clear();
        var exploreDtos = _routeExploreDic[mainRouteId];
        foreach (var dto in exploreDtos)
        {
            if (dto.isComplete)
            {
                completeNum++;
            }
            var item = this.CreateViewModel<ExploreItemViewModel>();
            item.ExploreId = dto.Id;
            item.Name = dto.Name;
            item.IsComplete = dto.isComplete;
            item.EventType = _eventTypeStrDics[(int)dto.Type][dto.SubType - 1];
            for (var i = 0; i < dto.Figures.Count; i++)
            {
                item.FigureIds.Add(dto.Figures[i].FiguredId);
                item.FigureTypes.Add((int)dto.Figures[i].FigureType);
            }
            viewModel.ExploreItems.Add(item);
        }
        viewModel.Complete = (float)completeNum / (exploreDtos.Count - 4);
        viewModel.Process = string.Format(ProcessFormat, completeNum, exploreDtos.Count - 4);

        var list = viewModel.ExploreItems.ToList();
        // Only the published copy is sorted; ExploreItems keeps the server order.
        list.Sort(ExcuteSort);

        this.Publish(new RefreshExplores
        {
            ExploreItems = list
        });
    }

    /// <summary>
    /// bool orders false before true, so comparing v2 to v1 puts completed items first. List.Sort
    /// is unstable, so equal items may change order.
    /// </summary>
    private int ExcuteSort(ExploreItemViewModel v1, ExploreItemViewModel v2)
    {
        return v2.IsComplete.CompareTo(v1.IsComplete);
    }
}
