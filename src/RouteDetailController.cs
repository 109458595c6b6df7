/*
 * Drives the route detail page: favourite state and count, sharing, choosing the route as main
 * route, its texts, icon and recommended places, and a two-slot strip of the newest comments.
 * Refresh starts RefreshRouteDetail and RefreshRouteComment without awaiting either, so their view
 * model updates interleave. The comment strip lives in the view model stored by
 * InitializeRouteDetail, which RefreshRouteComment and AddNewCommentItem read. Posting a comment
 * shifts the strip down one slot instead of reloading it.
 */
using System;
using System.Linq;
using UnityEngine;
using FensaBex.Common;
using FensaBex.TaldeTec;
using TaldeTec;
using TaldeTec.SimpleClasses;
using TaldeTecApi;
using TaldeTecApi.DTO;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using DG.Tweening;
using UniRx;
using Object = UnityEngine.Object;


public class RouteDetailController : RouteDetailControllerBase
{
    [Inject]
    public RouteService RouteService;
    [Inject]
    public RouteCommentService CommentService;
    [Inject]
    public UserService UserService;
    [Inject]
    public ImageCacheService ImageCacheService;


    private PlaceDto mLocalPlaceDto;
    /// <summary>
    /// Set by InitializeRouteDetail. The comment methods use it rather than the view model passed
    /// to them.
    /// </summary>
    private RouteDetailViewModel _viewModel;

    /// <summary>
    /// 初始化绑定viewmodel
    /// </summary>
    /// <param name="viewModel"></param>
    public override void InitializeRouteDetail(RouteDetailViewModel viewModel)
    {
        base.InitializeRouteDetail(viewModel);
        _viewModel = viewModel;
    }

    public override void SetLove(RouteDetailViewModel viewModel)
    {
        base.SetLove(viewModel);
        SetLovePath(viewModel);
    }

    private async void SetLovePath(RouteDetailViewModel viewModel)
    {
        // After a successful call, the state and count are read back from the server rather than
        // changed locally. On failure nothing changes.
        if (await RouteService.SetRouteLove(viewModel.PathId))
        {
            RefreshLove(viewModel);
        }
    }

    private async void RefreshLove(RouteDetailViewModel viewModel)
    {
        // The two reads run one after the other, so IsLove is updated before the count request is
        // made.
        viewModel.IsLove = await RouteService.GetIsRouteLove(viewModel.PathId);
        viewModel.LoveCnt = (await RouteService.GetRouteLoveNums(viewModel.PathId)).ToString();
    }

    /// <summary>
    /// Opens the share screen with the route's image, as the figure screens share theirs.
    /// </summary>
    public override async void Share(RouteDetailViewModel viewModel)
    {
        base.Share(viewModel);
        // Route details are fetched again for each share. If none come back, no screen opens.
        var route = await RouteService.GetRouteSimpleDetails(viewModel.PathId);
        if (route != null)
        {
            GuiManager.Instance.Open<ShareGui>(route.ImageName, "");
        }
    }

    public override void Send(RouteDetailViewModel viewModel)
    {
        base.Send(viewModel);
        CreateComment(viewModel);
    }

    private async void CreateComment(RouteDetailViewModel viewModel)
    {
        if (!string.IsNullOrEmpty(viewModel.Comment))
        {
            var comment = new RouteCommentDto
            {
                RouteId = viewModel.PathId,
                Content = viewModel.Comment
            };
            // On success the new comment enters the strip and the input is cleared. On failure the
            // text stays for another try.
            if (await CommentService.CreateComment(comment))
            {
                AddNewCommentItem(comment);
                viewModel.Comment = null;
                this.Publish(new ShowHintCommand("发送成功"));
                viewModel.Comment = "";
            }
            else
            {
                this.Publish(new ShowHintCommand("网络异常，请检查网络"));
            }
        }
        else
        {
            this.Publish(new ShowHintCommand("发送内容不能为空"));
        }
    }

    public override void ChooseRoute(RouteDetailViewModel viewModel)
    {
        base.ChooseRoute(viewModel);
        SetMainPath(viewModel.PathId);
    }

    private async void SetMainPath(int pathId)
    {
        // Choosing a route is stored only when a user is logged in. Otherwise the call does
        // nothing and shows no hint.
        if (UserService.IsLogin())
        {
            await RouteService.SetMainRoute(pathId);
        }
    }
    //路线选择，情况评论重新获取
    public override void Refresh(RouteDetailViewModel viewModel)
    {
        base.Refresh(viewModel);
        RefreshRouteDetail(viewModel);
        RefreshRouteComment(viewModel);
    }

    /// <summary>
    /// The route's texts and icon, its favourite state and count, and its recommended places, which
    /// RefreshRecommendEvent hands to the page's list.
    /// </summary>
    private async void RefreshRouteDetail(RouteDetailViewModel viewModel)
    {
        viewModel.IsLogin = UserService.IsLogin();
        // RefreshLove is started without await, so favourite data may arrive before or after the
        // texts below.
        RefreshLove(viewModel);
        var route = await RouteService.GetRouteSimpleDetails(viewModel.PathId);
        if (route == null)
        {
            return;
        }
        viewModel.PathName = route.Name;
        viewModel.Intro = route.Introduction;
        viewModel.IntroShow = route.Introduction;
        viewModel.RecommendTime = route.RecommendTime;
        viewModel.RecommendPlace.Clear();
        // Each place waits for its icon before the next is built. RefreshRecommendEvent is
        // therefore published only after all place icons load, and the route icon loads last.
        foreach (var place in route.RecommendPlaces)
        {
            var vm = this.CreateViewModel<RecommendPlaceViewModel>();
            vm.PlaceId = place.PlaceId;
            vm.PlaceName = place.Name;
            vm.Enable = true;
            vm.Icon = await ImageCacheService.LoadTexture2DFromServer(place.ImageName);
            viewModel.RecommendPlace.Add(vm);
        }
        this.Publish(new RefreshRecommendEvent { RecommendPlace = viewModel.RecommendPlace.ToList() });
        viewModel.Icon = await ImageCacheService.LoadTexture2DFromServer(route.ImageName);
    }

    private async void RefreshRouteComment(RouteDetailViewModel viewModel)
    {
        // Every item is hidden first, so slots not refilled below stay hidden. A null result
        // leaves the whole strip hidden.
        foreach (var item in _viewModel.Comments)
        {
            item.Enable = false;
        }
        var routeId = await RouteService.GetMainpageRouteId();
        // Fetches the two newest comments of the route that GetMainpageRouteId returns. Existing
        // items are reused by index, and new ones are created only when too few exist. With three
        // items and two comments, items 0 and 1 are refilled and item 2 stays hidden.
        var comments = await CommentService.GetPathFreshComents(routeId, 2);
        if (comments == null)
        {
            return;
        }
        for (var i = 0; i < comments.Count; i++)
        {
            CommentItemViewModel vm;
            if (_viewModel.Comments.Count > i)
            {
                vm = _viewModel.Comments[i];
            }
            else
            {
                vm = this.CreateViewModel<CommentItemViewModel>();
                _viewModel.Comments.Add(vm);
            }
            vm.Enable = true;
            vm.UserName = comments[i].UserName;
            vm.UserId = comments[i].UserId;
            vm.UserIcon = await ImageCacheService.GetUserIcon(comments[i].UserId);
            vm.Content = comments[i].Content;
            vm.DataTime = string.Format("{0} {1}", comments[i].DateTime.ToShortDateString(), comments[i].DateTime.ToShortTimeString());
        }
    }
    /// <summary>
    /// 添加新的评论
    /// </summary>
    /// <param name="data"></param>
    private async void AddNewCommentItem(RouteCommentDto data)
    {
        // Keeps the strip newest first. The current first item is copied into the second slot,
        // which is created when only one item exists, and the new comment is written into the
        // first. An empty list gets one new item, and items past the second are not touched.
        CommentItemViewModel firstItem;
        if (_viewModel.Comments.Count >0)
        {
            firstItem = _viewModel.Comments[0];
            CommentItemViewModel secondItem;
            if (_viewModel.Comments.Count > 1)
            {
                secondItem = _viewModel.Comments[1];
            }
            else
            {
                secondItem = this.CreateViewModel<CommentItemViewModel>();
                _viewModel.Comments.Add(secondItem);
            }
            secondItem.Enable = true;
            secondItem.UserName = firstItem.UserName;
            secondItem.UserId = firstItem.UserId;
            secondItem.UserIcon = await ImageCacheService.GetUserIcon(firstItem.UserId);
            secondItem.Content = firstItem.Content;
            secondItem.DataTime = firstItem.DataTime;
        }
        else
        {
            firstItem = this.CreateViewModel<CommentItemViewModel>();
            _viewModel.Comments.Add(firstItem);
        }
        firstItem.Enable = true;
        firstItem.UserName = data.UserName;
        firstItem.UserId = data.UserId;
        firstItem.UserIcon = await ImageCacheService.GetUserIcon(data.UserId);
        firstItem.Content = data.Content;
        firstItem.DataTime = string.Format("{0} {1}", data.DateTime.ToShortDateString(), data.DateTime.ToShortTimeString());
    }
}
