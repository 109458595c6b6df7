// Part of the server stand-in: the RouteService operations, seeded from data/routes.json (routes, explore points
// with the route they belong to, 0 for the points common to all, and their map groups); main routes and completed
// explore points are kept per user.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Server
{
    public class ExploreRecord
    {
        public int Id, RouteId;
        public string Name;
        public int Type, SubType;
        public string Introduction, PosInUnityMap, Together;
        public JsonArray Figures;
        public bool IsComplete;

        public ExploreRecord For(bool complete)
        {
            var copy = (ExploreRecord)MemberwiseClone();
            copy.IsComplete = complete;
            return copy;
        }
    }

    public class RouteSeed
    {
        public JsonArray Routes, ExploreTogethers;
        public List<ExploreRecord> Explores;
    }

    public partial class ServerState
    {
        public RouteSeed RouteSeed;
        /// <summary>User id to the route chosen as the home page's.</summary>
        public readonly Dictionary<int, int> MainRoutes = new Dictionary<int, int>();
        /// <summary>User id to the explore points completed.</summary>
        public readonly Dictionary<int, HashSet<int>> CompletedExplores = new Dictionary<int, HashSet<int>>();

        public ExploreRecord ExploreFor(UserRecord user, ExploreRecord explore)
        {
            lock (CompletedExplores)
                return explore.For(user != null && CompletedExplores.TryGetValue(user.Id, out var done) && done.Contains(explore.Id));
        }
    }
}

namespace Server.Api
{
    public static class RouteApi
    {
        public static void Map(WebApplication app, ServerState state)
        {
            const string api = "/api/services/app/Route/";
            var seed = state.RouteSeed = state.Load<RouteSeed>("routes.json");
            ExploreRecord Explore(int id) => seed.Explores.FirstOrDefault(e => e.Id == id);

            app.MapGet(api + "GetAllRoutes", () => Abp.Ok(seed.Routes));
            app.MapGet(api + "GetRouteById", (int routeId) => Abp.Ok(seed.Routes.FirstOrDefault(r => (int)r["id"] == routeId)));
            app.MapGet(api + "GetMainpageRouteIdAsync", (HttpContext context) =>
            {
                var user = state.CurrentUser(context);
                lock (state.MainRoutes) return Abp.Ok(user != null && state.MainRoutes.TryGetValue(user.Id, out var id) ? id : -1);
            });
            app.MapGet(api + "GetRouteExploreByIdAsync", (HttpContext context, int routeId) =>
            {
                var user = state.CurrentUser(context);
                return Abp.Ok(seed.Explores.Where(e => e.RouteId == routeId).Select(e => state.ExploreFor(user, e)).ToList());
            });
            app.MapGet(api + "GetExploreById", (HttpContext context, int exploreId) =>
            {
                var explore = Explore(exploreId);
                return Abp.Ok(explore == null ? null : state.ExploreFor(state.CurrentUser(context), explore));
            });
            app.MapGet(api + "GetRouteIdByExploreId", (int exploreId) => Abp.Ok(Explore(exploreId)?.RouteId ?? -1));
            app.MapGet(api + "GetRouteExploreTogether", () => Abp.Ok(seed.ExploreTogethers));
        }
    }
}
