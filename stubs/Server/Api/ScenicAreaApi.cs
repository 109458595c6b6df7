// Part of the server stand-in: the ScenicAreaService operations (the scenic area, its popular places, the notes
// left on it and its photo atlases), seeded from data/scenic.json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace Server
{
    public class AtlasPicture
    {
        public int Id, ExploreId;
        public string Picture;
    }

    public class AtlasRecord
    {
        public int AtlasId, BrowseCount;
        public string Title, Cover;
        public List<AtlasPicture> Pictures;
    }

    public class ScenicPlaceRecord
    {
        public int PlaceId, BrowseCount;
        public string PlaceName, Synopsis, AtlasCorver;
        public bool IsPopular;
    }

    public class ScenicSeed
    {
        public JsonObject ScenicArea, Sample;
        public List<CommentRecord> Notes;
        public List<ScenicPlaceRecord> PopularPlaces;
        public List<AtlasRecord> Atlases;
    }
}

namespace Server.Api
{
    public static class ScenicAreaApi
    {
        /// <summary>The one scenic area.</summary>
        public const int AreaId = 1;

        public static void Map(WebApplication app, ServerState state)
        {
            const string api = "/api/services/app/ScenicArea/";
            var seed = state.Load<ScenicSeed>("scenic.json");
            // The seed notes join the comments (PlaceApi's) once every API is mapped; they are older than any.
            app.Lifetime.ApplicationStarted.Register(() => state.Comments.InsertRange(0, seed.Notes));
            var placeNames = seed.PopularPlaces.ToDictionary(p => p.PlaceId, p => p.PlaceName);
            object Unit(AtlasRecord atlas, AtlasPicture p) => new
            {
                id = p.Id, scenicAtlasId = atlas.AtlasId, picture = p.Picture, exploreId = p.ExploreId,
                exploreName = placeNames.GetValueOrDefault(p.ExploreId)
            };
            // The notes on the area: those left on it and the places' comments, newest first.
            List<CommentRecord> Notes()
            {
                lock (state.Comments) return state.Comments.Where(c => c.CommentType == 2 && c.TypeId == AreaId || c.CommentType == 3).Reverse().ToList();
            }

            app.MapGet(api + "GetScenicAreaDto", (int id) => Abp.Ok(id == AreaId ? seed.ScenicArea : null));
            app.MapGet(api + "GetSampleScenicDto", (int id) => Abp.Ok(id == AreaId ? seed.Sample : null));
            app.MapGet(api + "GetPopularPlace", (int sceneId, int startIndex, int count) =>
            {
                List<CommentRecord> comments;
                lock (state.Comments) comments = state.Comments.ToList();
                return Abp.Ok(seed.PopularPlaces.Where(_ => sceneId == AreaId).Skip(startIndex).Take(count).Select(p => new
                {
                    p.PlaceId, p.PlaceName, p.Synopsis, p.AtlasCorver, p.BrowseCount, p.IsPopular,
                    atlasCount = seed.Atlases.Sum(a => a.Pictures.Count(u => u.ExploreId == p.PlaceId)),
                    commentCount = comments.Count(c => c.CommentType == 3 && c.TypeId == p.PlaceId),
                    loveCount = state.LikeCount(4, p.PlaceId) // the likes of the place's comments page
                }).ToList());
            });
            app.MapGet(api + "GetScenicNoteNum", () => Abp.Ok(Notes().Count));
            app.MapGet(api + "GetNotePage", (int startIndex, int count) => Abp.Ok(Notes().Skip(startIndex).Take(count).Select(c =>
            {
                c.LikeNums = state.LikeCount(4, c.TypeId);
                return c;
            }).ToList()));
            app.MapGet(api + "GetAtlasCovers", () => Abp.Ok(seed.Atlases.Select(a => new { a.AtlasId, a.Title, a.Cover, a.BrowseCount })));
            app.MapGet(api + "GetAtlasById", (int id) =>
                Abp.Ok(seed.Atlases.Where(a => a.AtlasId == id).SelectMany(a => a.Pictures.Select(p => Unit(a, p))).ToList()));
            app.MapGet(api + "GetPlaceAtlas", (int placeId) => Abp.Ok(seed.Atlases
                .SelectMany(a => a.Pictures.Where(p => p.ExploreId == placeId).Select(p => Unit(a, p))).ToList()));
        }
    }
}
