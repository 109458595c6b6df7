// Part of the server stand-in: the RouteService operations, seeded from data/routes.json (routes, their recommended
// places, explore points with the route they belong to, 0 for the points common to all, their map groups, comments);
// main routes, browsed routes, completed explore points, favourites and comments are kept per user.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Server
{
    public class RouteRecord
    {
        public int Id;
        public string Name, Introduction, RecommendTime, ImageName, PictureName;
        public string BackgroundName;
    }

    public class RecommendPlaceRecord
    {
        public int Id, RouteId, PlaceId;
        public string Name, ImageName;
    }

    public class ExploreRecord
    {
        public int Id, RouteId;
        public string Name;
        /// <summary>1 ImType (person 1, culture quiz 2, tape 3), 2 NoType (history 1, lucky box 2).</summary>
        public int Type, SubType;
        public string Introduction, PosInUnityMap, Together;
        /// <summary>The figures acquired here (ExploreFigureDto: figuredId, figureType).</summary>
        public List<object> Figures;
        public bool IsComplete;

        /// <summary>Lucky boxes do not count in a route's progress.</summary>
        public bool Counts => !(Type == 2 && SubType == 2);

        public ExploreRecord For(bool complete)
        {
            var copy = (ExploreRecord)MemberwiseClone();
            copy.IsComplete = complete;
            return copy;
        }
    }

    /// <summary>RouteCommentDto.</summary>
    public class RouteCommentRecord
    {
        public int RouteId, UserId;
        public string UserName, Content;
        public DateTime DateTime;
    }

    public class RouteSeed
    {
        public List<RouteRecord> Routes;
        public List<RecommendPlaceRecord> RecommendPlaces;
        public List<ExploreRecord> Explores;
        public JsonArray ExploreTogethers;
        public List<RouteCommentRecord> Comments;
    }

    public partial class ServerState
    {
        public RouteSeed RouteSeed;
        /// <summary>User id to the route chosen as the home page's.</summary>
        public readonly Dictionary<int, int> MainRoutes = new Dictionary<int, int>();
        /// <summary>User id to the routes the user has chosen; a route's browse count is its number of users.</summary>
        public readonly Dictionary<int, HashSet<int>> BrowsedRoutes = new Dictionary<int, HashSet<int>>();
        /// <summary>User id to the explore points completed.</summary>
        public readonly Dictionary<int, HashSet<int>> CompletedExplores = new Dictionary<int, HashSet<int>>();
        /// <summary>Route id to the users who favour it.</summary>
        public readonly Dictionary<int, HashSet<int>> RouteLoves = new Dictionary<int, HashSet<int>>();
        /// <summary>Every route comment, newest last.</summary>
        public List<RouteCommentRecord> RouteComments;

        public ExploreRecord ExploreFor(UserRecord user, ExploreRecord explore)
        {
            ExploreRecord copy;
            lock (CompletedExplores)
                copy = explore.For(user != null && CompletedExplores.TryGetValue(user.Id, out var done) && done.Contains(explore.Id));
            copy.Figures = FigureSeed.Figures.Where(f => f.ExploreId == explore.Id).Select(f => (object)new { figuredId = f.Id, figureType = f.FigureType }).ToList();
            return copy;
        }

        /// <summary>The set under the key, made when missing; callers lock the dictionary.</summary>
        public static HashSet<int> SetOf(Dictionary<int, HashSet<int>> sets, int key)
        {
            if (!sets.TryGetValue(key, out var set)) sets[key] = set = new HashSet<int>();
            return set;
        }
    }
}

namespace Server.Api
{
    public static class RouteApi
    {
        public const int MaxComment = 100;

        public static void Map(WebApplication app, ServerState state)
        {
            const string api = "/api/services/app/Route/";
            var seed = state.RouteSeed = state.Load<RouteSeed>("routes.json");
            state.RouteComments = seed.Comments;
            RouteRecord Route(int id) => seed.Routes.FirstOrDefault(r => r.Id == id);
            ExploreRecord Explore(int id) => seed.Explores.FirstOrDefault(e => e.Id == id);
            IEnumerable<ExploreRecord> ExploresOf(HttpContext context, int routeId)
            {
                var user = state.CurrentUser(context);
                return seed.Explores.Where(e => e.RouteId == routeId).Select(e => state.ExploreFor(user, e));
            }
            object States(IEnumerable<ExploreRecord> explores) => explores.Select(e => new { e.Id, e.IsComplete }).ToList();
            object Counted(HttpContext context, int routeId) => States(ExploresOf(context, routeId).Where(e => e.Counts));
            IResult Comments(int routeId, int start, int count)
            {
                lock (state.RouteComments)
                    return Abp.Ok(state.RouteComments.Where(c => c.RouteId == routeId).Reverse().Skip(start).Take(count).ToList());
            }

            app.MapGet(api + "GetAllRoutes", () => Abp.Ok(seed.Routes));
            app.MapGet(api + "GetRouteById", (int routeId) => Abp.Ok(Route(routeId)));
            app.MapGet(api + "GetRouteSimpleDetails", (int routeId) =>
            {
                var route = Route(routeId);
                return Abp.Ok(route == null ? null : new
                {
                    RouteId = route.Id, route.Name, route.Introduction, route.RecommendTime, route.ImageName,
                    RecommendPlaces = seed.RecommendPlaces.Where(p => p.RouteId == routeId).ToList()
                });
            });
            app.MapGet(api + "GetMainpageRouteIdAsync", (HttpContext context) =>
            {
                var user = state.CurrentUser(context);
                lock (state.MainRoutes) return Abp.Ok(user != null && state.MainRoutes.TryGetValue(user.Id, out var id) ? id : -1);
            });
            app.MapPost(api + "SetMainpageRouteIdAsync", (HttpContext context, int routeId) =>
            {
                var user = state.RequireUser(context);
                if (Route(routeId) == null) return Abp.Fail("No route " + routeId, 400);
                lock (state.MainRoutes) state.MainRoutes[user.Id] = routeId;
                lock (state.BrowsedRoutes) ServerState.SetOf(state.BrowsedRoutes, user.Id).Add(routeId);
                return Abp.Ok();
            });
            app.MapGet(api + "GetRoutesBrowse", () =>
            {
                lock (state.BrowsedRoutes) return Abp.Ok(seed.Routes.Select(r => state.BrowsedRoutes.Values.Count(s => s.Contains(r.Id))).ToList());
            });

            // The points of the routes (not the common ones), for the nearest route.
            app.MapGet(api + "GetExplores", (HttpContext context) =>
                Abp.Ok(seed.Routes.SelectMany(r => ExploresOf(context, r.Id)).ToList()));
            app.MapGet(api + "GetExploreById", (HttpContext context, int exploreId) =>
            {
                var explore = Explore(exploreId);
                return Abp.Ok(explore == null ? null : state.ExploreFor(state.CurrentUser(context), explore));
            });
            app.MapGet(api + "GetRouteExploreByIdAsync", (HttpContext context, int routeId) => Abp.Ok(ExploresOf(context, routeId).ToList()));
            app.MapGet(api + "GetRouteIdByExploreId", (int exploreId) => Abp.Ok(Explore(exploreId)?.RouteId ?? -1));
            app.MapGet(api + "GetRouteExploreTogether", () => Abp.Ok(seed.ExploreTogethers));
            object RouteExplore(ExploreRecord e) => new
            {
                e.Id, e.RouteId, ExploreId = e.Id, EventId = e.Id.ToString(),
                Order = seed.Explores.Where(o => o.RouteId == e.RouteId).ToList().IndexOf(e)
            };
            app.MapGet(api + "GetRouteExplore", (int routeId, int exploreId) =>
            {
                var explore = Explore(exploreId);
                return Abp.Ok(explore == null || explore.RouteId != routeId ? null : RouteExplore(explore));
            });
            app.MapGet(api + "GetAllRouteExplore", () => Abp.Ok(seed.Explores.Select(RouteExplore).ToList()));

            app.MapPost(api + "SetRouteExploreComplete", (HttpContext context, int exploreId) =>
            {
                var user = state.RequireUser(context);
                var explore = Explore(exploreId);
                if (explore == null) return Abp.Fail("No explore point " + exploreId, 400);
                lock (state.CompletedExplores) ServerState.SetOf(state.CompletedExplores, user.Id).Add(exploreId);
                return Abp.Ok(explore.RouteId);
            });
            app.MapGet(api + "GetRouteExploreComplete", (HttpContext context, int routeId, int exploreId) =>
                Abp.Ok(ExploresOf(context, routeId).Any(e => e.Id == exploreId && e.IsComplete)));
            app.MapGet(api + "GetExploresState", (HttpContext context, int routeId) => Abp.Ok(States(ExploresOf(context, routeId))));
            app.MapGet(api + "GetRouteExploresState", (HttpContext context, int routeId) =>
            {
                var counted = ExploresOf(context, routeId).Where(e => e.Counts).ToList();
                return Abp.Ok(new { Complete = counted.Count(e => e.IsComplete), ExploreCount = counted.Count });
            });
            app.MapGet(api + "GetAllRouteExploreState", (HttpContext context) =>
                Abp.Ok(seed.Routes.Select(r => Counted(context, r.Id)).ToList()));
            app.MapGet(api + "GetRouteExploreNum", (int routeId) => Abp.Ok(seed.Explores.Count(e => e.RouteId == routeId && e.Counts)));

            // Favourites: SetRouteLove favours the route, or takes the favour back when it is favoured.
            app.MapGet(api + "SetRouteLove", (HttpContext context, int routeId) =>
            {
                var user = state.RequireUser(context);
                if (Route(routeId) == null) return Abp.Fail("No route " + routeId, 400);
                lock (state.RouteLoves)
                {
                    var users = ServerState.SetOf(state.RouteLoves, routeId);
                    return Abp.Ok(users.Add(user.Id) || !users.Remove(user.Id));
                }
            });
            app.MapGet(api + "GetIsRouteLove", (HttpContext context, int routeId) =>
            {
                var user = state.CurrentUser(context);
                lock (state.RouteLoves) return Abp.Ok(user != null && state.RouteLoves.TryGetValue(routeId, out var users) && users.Contains(user.Id));
            });
            app.MapGet(api + "GetRouteLoveNum", (int routeId) =>
            {
                lock (state.RouteLoves) return Abp.Ok(state.RouteLoves.TryGetValue(routeId, out var users) ? users.Count : 0);
            });

            // Comments, newest first.
            app.MapGet(api + "GetRouteComment", (int routeId, int startIndex, int count) => Comments(routeId, startIndex, count));
            app.MapGet(api + "GetRouteNewComment", (int routeId, int num) => Comments(routeId, 0, num));
            app.MapPost(api + "SetRouteComment", (HttpContext context, RouteCommentRecord comment) =>
            {
                var user = state.RequireUser(context);
                var content = comment.Content?.Trim();
                if (string.IsNullOrEmpty(content)) return Abp.Fail("The comment is empty", 400);
                if (content.Length > MaxComment) return Abp.Fail("A comment is at most " + MaxComment + " characters", 400);
                if (Route(comment.RouteId) == null) return Abp.Fail("No route " + comment.RouteId, 400);
                var stored = new RouteCommentRecord
                {
                    RouteId = comment.RouteId, UserId = user.Id, UserName = user.Nickname, Content = content, DateTime = DateTime.Now
                };
                lock (state.RouteComments) state.RouteComments.Add(stored);
                return Abp.Ok(stored);
            });
        }
    }
}
