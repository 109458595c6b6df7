/*
 * Wraps RestService's route comment endpoints: paged comments, a route's newest comments, and
 * posting a comment. Query parameters go as string pairs, and each read returns the response's
 * Result list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TaldeTec;
using TaldeTecApi.DTO;
using uFrame.IOC;
using uFrame.Kernel;

public class RouteCommentService : SystemService
{
    [Inject]
    public RestService RestService { get; set; }

    public async Task<List<RouteCommentDto>> GetRouteComments(int routeId, int startIndex, int count)
    {
        // Parameter keys are sent as written. This endpoint uses capitalized names, while
        // GetPathFreshComents uses routeId and num.
        var payloads = new Dictionary<string, string>
        {
            {"RouteId",routeId.ToString() },
            {"StartIndex",startIndex.ToString() },
            {"Count",count.ToString() }
        };
        var response = await RestService.Get<List<RouteCommentDto>>("/services/app/Route/GetRouteComment", payloads);
        return response.Result;
    }

    //拉取最新线路评论
    public async Task<List<RouteCommentDto>> GetPathFreshComents(int routeId, int commentNum)
    {
        var payloads = new Dictionary<string, string>
        {
            {"routeId", routeId.ToString() },
            {"num", commentNum.ToString() }
        };
        var response = await RestService.Get<List<RouteCommentDto>>("/services/app/Route/GetRouteNewComment", payloads);
        return response.Result;
    }

    /// <summary>
    /// On success the comment takes the writer's name and the time from the server's stored copy, for display.
    /// </summary>
    public async Task<bool> CreateComment(RouteCommentDto comment)
    {
        // The whole DTO is serialized as the POST body; the callers fill only RouteId and Content.
        var commentStr = JsonConvert.SerializeObject(comment);
        var response = await RestService.Post<RouteCommentDto>("/services/app/Route/SetRouteComment", commentStr);
        // A success with no Result still returns true, and the DTO keeps the UserName and DateTime
        // the caller left in it.
        if (response.Success && response.Result != null)
        {
            comment.UserName = response.Result.UserName;
            comment.DateTime = response.Result.DateTime;
        }
        return response.Success;
    }
}
