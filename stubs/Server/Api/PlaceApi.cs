// Part of the server stand-in: the PlaceService operations (places and their groups, completion, likes, comments),
// seeded from data/places.json; completion and likes are kept per user.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Server
{
    public class PlaceRecord
    {
        public int Id;
        public string Name, Introduction, ExploreIntro, ImageName, ARDetailsImageName, ARInteraction, SeedImage, PresonImage;
        public int PlaceGrade;
        public bool IsLuckyBox, IsComplete;
        public string Together, PosInUnityMap;

        public PlaceRecord For(bool complete)
        {
            var copy = (PlaceRecord)MemberwiseClone();
            copy.IsComplete = complete;
            return copy;
        }
    }

    /// <summary>CommentDto. CommentType: 1 route, 2 area, 3 place; TypeId is the route, area or place.</summary>
    public class CommentRecord
    {
        public int UserId;
        public string UserName;
        public int CommentType, TypeId;
        public string Content;
        public DateTime DateTime;
        public int LikeNums;
    }

    public class PlaceSeed
    {
        public List<PlaceRecord> Places;
        public JsonArray PlaceTogethers, PlaceExplores, SandTablePlaces;
        public List<CommentRecord> Comments;
    }

    public partial class ServerState
    {
        /// <summary>Points liked (PointStateType: 1 place, 2 area, 3 atlas, 4 comments) to the users who like them.</summary>
        public readonly Dictionary<(int Type, int Id), HashSet<int>> Likes = new Dictionary<(int Type, int Id), HashSet<int>>();
        /// <summary>User id to the points (type, id) the user completed.</summary>
        public readonly Dictionary<int, HashSet<(int Type, int Id)>> Completed = new Dictionary<int, HashSet<(int Type, int Id)>>();
        /// <summary>Every comment, newest last.</summary>
        public List<CommentRecord> Comments;

        public int LikeCount(int type, int id)
        {
            lock (Likes) return Likes.TryGetValue((type, id), out var users) ? users.Count : 0;
        }

        public bool IsCompleted(UserRecord user, int type, int id)
        {
            lock (Completed) return user != null && Completed.TryGetValue(user.Id, out var done) && done.Contains((type, id));
        }
    }
}

namespace Server.Api
{
    public static class PlaceApi
    {
        public const int MaxComment = 100;

        public static void Map(WebApplication app, ServerState state)
        {
            const string api = "/api/services/app/Place/";
            var seed = state.Load<PlaceSeed>("places.json");
            state.Comments = seed.Comments;
            IEnumerable<PlaceRecord> PlacesFor(HttpContext context)
            {
                var user = state.CurrentUser(context);
                return seed.Places.Select(p => p.For(state.IsCompleted(user, 1, p.Id)));
            }
            CommentRecord WithLikes(CommentRecord c)
            {
                c.LikeNums = state.LikeCount(4, c.TypeId);
                return c;
            }

            app.MapGet(api + "GetAllPlaces", (HttpContext context) => Abp.Ok(PlacesFor(context)));
            app.MapGet(api + "GetPlacesByPlaceId", (HttpContext context, int placeId) =>
                Abp.Ok(PlacesFor(context).FirstOrDefault(p => p.Id == placeId)));
            app.MapGet(api + "GetPlaceTogethers", () => Abp.Ok(seed.PlaceTogethers));
            app.MapGet(api + "GetPlaceExploreByExploreId", (int exploreId) =>
                Abp.Ok(seed.PlaceExplores.FirstOrDefault(e => (int)e["exploreId"] == exploreId)));
            app.MapGet(api + "GetSandTablePlacesInfo", () => Abp.Ok(seed.SandTablePlaces));
            app.MapPost(api + "SetComplete", (HttpContext context, int type, int id) =>
            {
                var user = state.RequireUser(context);
                lock (state.Completed)
                {
                    if (!state.Completed.TryGetValue(user.Id, out var done)) state.Completed[user.Id] = done = new HashSet<(int, int)>();
                    done.Add((type, id));
                }
                return Abp.Ok(true);
            });
            app.MapPost(api + "SetLike", (HttpContext context, int type, int id) =>
            {
                var user = state.RequireUser(context);
                lock (state.Likes)
                {
                    if (!state.Likes.TryGetValue((type, id), out var users)) state.Likes[(type, id)] = users = new HashSet<int>();
                    var liked = users.Add(user.Id) || !users.Remove(user.Id);
                    return Abp.Ok(liked);
                }
            });
            app.MapGet(api + "GetLike", (HttpContext context, int type, int id) =>
            {
                var user = state.CurrentUser(context);
                lock (state.Likes) return Abp.Ok(user != null && state.Likes.TryGetValue((type, id), out var users) && users.Contains(user.Id));
            });
            app.MapGet(api + "GetLikeNums", (int type, int id) => Abp.Ok(state.LikeCount(type, id)));
            app.MapGet(api + "GetPlaceComments", (int placeId) =>
            {
                lock (state.Comments)
                    return Abp.Ok(state.Comments.Where(c => c.CommentType == 3 && c.TypeId == placeId).Reverse().Select(WithLikes).ToList());
            });
            app.MapPost(api + "SetPlaceComment", (HttpContext context, CommentRecord comment) =>
            {
                var user = state.RequireUser(context);
                var content = comment.Content?.Trim();
                if (string.IsNullOrEmpty(content)) return Abp.Fail("The comment is empty", 400);
                if (content.Length > MaxComment) return Abp.Fail("A comment is at most " + MaxComment + " characters", 400);
                var stored = new CommentRecord
                {
                    UserId = user.Id, UserName = user.Nickname, CommentType = comment.CommentType, TypeId = comment.TypeId,
                    Content = content, DateTime = DateTime.Now
                };
                lock (state.Comments) state.Comments.Add(stored);
                return Abp.Ok(WithLikes(stored));
            });
        }
    }
}
