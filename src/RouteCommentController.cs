/*
 * Shows a route's comments as a paged list, adds the user's new comment at the top, and
 * republishes the whole list as RouteCommentEvent after each change. StartIndex holds the server
 * offset for the next page. A refresh sets it to the number loaded, a posted comment adds one, and
 * each further page adds its count. Refresh and posting work on the view model stored by
 * InitializeRouteComment.
 */
using System.Linq;
using TaldeTec;
using TaldeTec.SimpleClasses;
using TaldeTecApi.DTO;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using UniRx;
using UnityEngine;

public class RouteCommentController : RouteCommentControllerBase
{
    private RouteCommentViewModel _viewModel;
    /// <summary>
    /// Page size for both the first load and each further page.
    /// </summary>
    private const int CommentCount = 10;
    [Inject]
    public RouteService RouteService { get; set; }

    [Inject]
    public RouteCommentService RouteCommentService { get; set; }

    [Inject]
    public ImageCacheService ImageCacheService { get; set; }

    public override void Setup()
    {
        base.Setup();
        this.OnEvent<RefreshRouteCommentEvent>().Subscribe(Refresh);
    }

    public override void InitializeRouteComment(RouteCommentViewModel viewModel)
    {
        base.InitializeRouteComment(viewModel);
        _viewModel = viewModel;
    }
    //初次进入获取评论列表
    private async void Refresh(RefreshRouteCommentEvent evt)
    {
        // The first page always starts at offset 0. A null result leaves the existing list and
        // StartIndex untouched.
        var routeId = await RouteService.GetMainpageRouteId();
        if (_viewModel == null)
        {
            return;
        }
        _viewModel.RouteId = routeId;
        var comments = await RouteCommentService.GetRouteComments(_viewModel.RouteId, 0, CommentCount);
        if (comments == null)
        {
            return;
        }
        _viewModel.Comments.Clear();
        for (var i = 0; i < comments.Count; i++)
        {
            var vm = await CreateCommentItem(comments[i]);
            _viewModel.Comments.Add(vm);
        }
        // The list starts again from the first page, so the paging offset is the number just loaded.
        _viewModel.StartIndex = comments.Count;
        this.Publish(new RouteCommentEvent
        {
            Comments = _viewModel.Comments.ToList()
        });
    }

    public override void AddComment(RouteCommentViewModel viewModel)
    {
        base.AddComment(viewModel);
        CreatComment(viewModel);
    }

    private async void CreatComment(RouteCommentViewModel viewModel)
    {
        // Empty or null text is rejected with a hint, and nothing is sent.
        if (!string.IsNullOrEmpty(viewModel.Comment))
        {
            var comment = new RouteCommentDto
            {
                RouteId = await RouteService.GetMainpageRouteId(),
                Content = viewModel.Comment
            };
            if (await RouteCommentService.CreateComment(comment))
            {
                var newComment = await CreateCommentItem(comment);
                // The new comment goes to the top, and StartIndex grows by one so the offset stays
                // equal to the number of comments held.
                _viewModel.Comments.Insert(0, newComment);
                _viewModel.StartIndex++;
                this.Publish(new RouteCommentEvent
                {
                    Comments = _viewModel.Comments.ToList()
                });
                this.Publish(new ShowHintCommand("发送成功"));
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

    //添加更多评论
    public override void AddNewComments(RouteCommentViewModel viewModel)
    {
        base.AddNewComments(viewModel);
        GetNewComments(viewModel);
    }

    /// <summary>
    /// Appends the page that starts at StartIndex. A null or empty page returns early, leaving the
    /// list, StartIndex and IsFreshing unchanged.
    /// </summary>
    private async void GetNewComments(RouteCommentViewModel viewModel)
    {
        var comments = await RouteCommentService.GetRouteComments(viewModel.RouteId, viewModel.StartIndex, CommentCount);
        if (comments == null || comments.Count == 0)
        {
            return;
        }
        for (var i = 0; i < comments.Count; i++)
        {
            // Items are built one at a time, each awaiting its user icon, so they are added in
            // server order.
            var vm = await CreateCommentItem(comments[i]);
            viewModel.Comments.Add(vm);
        }
        this.Publish(new RouteCommentEvent
        {
            Comments = viewModel.Comments.ToList()
        });
        viewModel.IsFreshing = false;
        viewModel.StartIndex += comments.Count;
    }

    /// <summary>
    /// Builds a comment item from a DTO after waiting for the user's icon from ImageCacheService.
    /// The time text joins the short date and short time of the current culture with a space.
    /// </summary>
    private async System.Threading.Tasks.Task<CommentItemViewModel> CreateCommentItem(RouteCommentDto comment)
    {
        var vm = this.CreateViewModel<CommentItemViewModel>();
        vm.UserName = comment.UserName;
        vm.UserIcon = await ImageCacheService.GetUserIcon(comment.UserId);
        vm.Content = comment.Content;
        vm.DataTime = string.Format("{0} {1}", comment.DateTime.ToShortDateString(), comment.DateTime.ToShortTimeString());

        return vm;
    }
}
