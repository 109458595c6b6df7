// Part of the server stand-in: the AwardService operations (the signed-in user's unopened treasure boxes).
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Server
{
    /// <summary>data/rewards.json: the seed of the rewards area.</summary>
    public class Rewards
    {
        public TreasureBox Box;
    }

    /// <summary>TreasureBoxDto.</summary>
    public class TreasureBox
    {
        public int Id;
        public string Name;
        public string Intro;
        public string Picture;
    }

    public partial class ServerState
    {
        /// <summary>What every box given shows (rewards.json "box").</summary>
        public TreasureBox BoxTemplate;
        /// <summary>User id to the user's unopened boxes, oldest first.</summary>
        public readonly ConcurrentDictionary<int, List<TreasureBox>> Boxes = new ConcurrentDictionary<int, List<TreasureBox>>();
        int _lastBoxId;

        public List<TreasureBox> BoxesOf(UserRecord user)
        {
            return Boxes.GetOrAdd(user.Id, _ => new List<TreasureBox>());
        }

        public void AddBoxes(UserRecord user, int count)
        {
            var boxes = BoxesOf(user);
            lock (boxes)
            {
                for (var i = 0; i < count; i++)
                {
                    boxes.Add(new TreasureBox
                    {
                        Id = System.Threading.Interlocked.Increment(ref _lastBoxId),
                        Name = BoxTemplate.Name, Intro = BoxTemplate.Intro, Picture = BoxTemplate.Picture
                    });
                }
            }
        }
    }
}

namespace Server.Api
{
    public static class AwardApi
    {
        public static void Map(WebApplication app, ServerState state)
        {
            const string api = "/api/services/app/Award/";
            state.BoxTemplate = state.Load<Rewards>("rewards.json").Box;
            app.MapPost(api + "AddreasureBox", (HttpContext context, int count) =>
            {
                state.AddBoxes(state.RequireUser(context), count);
                return Abp.Ok(true);
            });
            app.MapPost(api + "UseTreasureBox", (HttpContext context, int count) =>
            {
                var boxes = state.BoxesOf(state.RequireUser(context));
                lock (boxes)
                {
                    if (count < 1 || boxes.Count < count) return Abp.Ok(false);
                    boxes.RemoveRange(0, count);
                    return Abp.Ok(true);
                }
            });
            app.MapGet(api + "GetUserBoxs", (HttpContext context) => Abp.Ok(Copy(state, context, int.MaxValue)));
            app.MapGet(api + "GetUserTreatureBoxByCount", (HttpContext context, int count) => Abp.Ok(Copy(state, context, count)));
        }

        static List<TreasureBox> Copy(ServerState state, HttpContext context, int count)
        {
            var boxes = state.BoxesOf(state.RequireUser(context));
            lock (boxes) return boxes.Take(count).ToList();
        }
    }
}
