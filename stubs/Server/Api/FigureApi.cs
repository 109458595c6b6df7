// Part of the server stand-in: the FigureService operations (figure cards and how they relate), seeded from
// data/figures.json. A figure is acquired once the user completes its explore point or its place, and seen once
// the user checks it.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Server
{
    /// <summary>FigureDto; ExploreId and PlaceId (0 for none) are where it is acquired.</summary>
    public class FigureRecord
    {
        public int Id;
        public string Name;
        /// <summary>0 person, 1 seed.</summary>
        public int FigureType;
        public string FigureLabel, Brief, Introduce, Explain, FigurePicture, BackPicture, DetailImage, ShareImage, ShareImageDatePos;
        public int ExploreId, PlaceId;
        public string ExploreName;
        public bool IsObtain, IsCheck;

        public FigureRecord For(bool obtained, bool seen)
        {
            var copy = (FigureRecord)MemberwiseClone();
            copy.IsObtain = obtained;
            copy.IsCheck = seen;
            return copy;
        }
    }

    public class FigureSeed
    {
        public List<FigureRecord> Figures;
        /// <summary>Pairs of figure ids that relate to each other.</summary>
        public List<int[]> Relations;
    }

    public partial class ServerState
    {
        public FigureSeed FigureSeed;
        /// <summary>User id to the figures the user has seen.</summary>
        public readonly Dictionary<int, HashSet<int>> CheckedFigures = new Dictionary<int, HashSet<int>>();

        /// <summary>The seed's figure of that id; null when there is none.</summary>
        public FigureRecord Figure(int id)
        {
            return FigureSeed.Figures.FirstOrDefault(f => f.Id == id);
        }

        public bool IsAcquired(UserRecord user, FigureRecord figure)
        {
            if (user == null) return false;
            lock (CompletedExplores)
                if (CompletedExplores.TryGetValue(user.Id, out var done) && done.Contains(figure.ExploreId)) return true;
            return IsCompleted(user, 1, figure.PlaceId);
        }

        /// <summary>The figure as the user sees it: acquired and seen or not.</summary>
        public FigureRecord FigureFor(UserRecord user, FigureRecord figure)
        {
            lock (CheckedFigures)
                return figure.For(IsAcquired(user, figure),
                    user != null && CheckedFigures.TryGetValue(user.Id, out var seen) && seen.Contains(figure.Id));
        }
    }
}

namespace Server.Api
{
    public static class FigureApi
    {
        public static void Map(WebApplication app, ServerState state)
        {
            const string api = "/api/services/app/Figure/";
            var seed = state.FigureSeed = state.Load<FigureSeed>("figures.json");
            List<FigureRecord> Where(HttpContext context, System.Func<FigureRecord, bool> which)
            {
                var user = state.CurrentUser(context);
                return seed.Figures.Where(which).Select(f => state.FigureFor(user, f)).ToList();
            }

            app.MapGet(api + "GetAllFigures", (HttpContext context) => Abp.Ok(Where(context, f => true)));
            app.MapGet(api + "GetFiguresByExplore", (HttpContext context, int id) => Abp.Ok(Where(context, f => f.ExploreId == id)));
            app.MapGet(api + "GetFigureById", (HttpContext context, int id) => Abp.Ok(Where(context, f => f.Id == id).FirstOrDefault()));
            app.MapGet(api + "GetRouteFigures", (HttpContext context, int id) =>
            {
                var explores = state.RouteSeed.Explores.Where(e => e.RouteId == id).Select(e => e.Id).ToList();
                return Abp.Ok(Where(context, f => explores.Contains(f.ExploreId)));
            });
            app.MapGet(api + "GetFigureIdsByPlaceId", (int placeId) =>
                Abp.Ok(seed.Figures.Where(f => f.PlaceId == placeId).Select(f => f.Id).ToList()));
            app.MapGet(api + "GetFigureRelationById", (int id) => Abp.Ok(seed.Relations
                .Where(r => r.Contains(id)).Select(r => state.Figure(r[0] == id ? r[1] : r[0]))
                .Select(f => new { figureId = f.Id, exploreId = f.ExploreId, name = f.Name }).ToList()));
            app.MapGet(api + "GetIsAcquire", (HttpContext context, int id) =>
            {
                var figure = state.Figure(id);
                return Abp.Ok(figure != null && state.IsAcquired(state.CurrentUser(context), figure));
            });
            app.MapPost(api + "SetFigureCheck", (HttpContext context, int figureId) =>
            {
                var user = state.RequireUser(context);
                var figure = state.Figure(figureId);
                if (figure == null || !state.IsAcquired(user, figure)) return Abp.Fail("The figure is not acquired", 400);
                lock (state.CheckedFigures)
                {
                    if (!state.CheckedFigures.TryGetValue(user.Id, out var seen)) state.CheckedFigures[user.Id] = seen = new HashSet<int>();
                    seen.Add(figureId);
                }
                return Abp.Ok();
            });
        }
    }
}
