// Part of the server stand-in: the rewards seed (data/rewards.json), the AwardService operations (the signed-in
// user's unopened treasure boxes) and those of the award store (AwardServices) and its awards (UserAwardServices).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Server
{
    /// <summary>data/rewards.json: the seed of the rewards area.</summary>
    public partial class Rewards
    {
        public TreasureBox Box;
        public List<Item> Items;
        /// <summary>The ids of the items sold in the points shop, in order.</summary>
        public List<int> ShopItems;
        public List<LuckyBox> LuckyBoxes;
        public float LuckyBoxMaxMoney;
        public List<Collect> Collects;
        /// <summary>The award store: awards bought with points.</summary>
        public List<StoreAward> StoreAwards;

        public Item Item(int id)
        {
            return Items.FirstOrDefault(i => i.Id == id);
        }
    }

    /// <summary>ItemDto: a shop item, a collection's reward or a lucky-box prize.</summary>
    public class Item
    {
        public int Id;
        public string Name;
        public string IconName;
        /// <summary>Days an award of it stays usable.</summary>
        public int DateLine;
        public string Intro;
        public string Address;
        public float Money;
        public int Type;
        /// <summary>Points it costs in the shop.</summary>
        public int Grade;
    }

    public class StoreAward : Item
    {
        /// <summary>AwardParameterDto: title and content lines of the award's detail.</summary>
        public List<Dictionary<string, string>> Parameters;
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
        Rewards _rewards;
        public Rewards Rewards => _rewards ??= Load<Rewards>("rewards.json");
        /// <summary>User id to the user's unopened boxes, oldest first.</summary>
        public readonly ConcurrentDictionary<int, List<TreasureBox>> Boxes = new ConcurrentDictionary<int, List<TreasureBox>>();
        /// <summary>User id to the day the user last opened a box.</summary>
        public readonly ConcurrentDictionary<int, DateTime> BoxOpenedOn = new ConcurrentDictionary<int, DateTime>();
        /// <summary>User id to the ids of the awards the user bought in the award store.</summary>
        public readonly ConcurrentDictionary<int, List<int>> UserAwards = new ConcurrentDictionary<int, List<int>>();
        int _lastBoxId;

        public List<TreasureBox> BoxesOf(UserRecord user)
        {
            return Boxes.GetOrAdd(user.Id, _ => new List<TreasureBox>());
        }

        public void AddBoxes(UserRecord user, int count)
        {
            var boxes = BoxesOf(user);
            var box = Rewards.Box;
            lock (boxes)
            {
                for (var i = 0; i < count; i++)
                {
                    boxes.Add(new TreasureBox
                    {
                        Id = System.Threading.Interlocked.Increment(ref _lastBoxId), Name = box.Name, Intro = box.Intro, Picture = box.Picture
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
            app.MapPost(api + "AddreasureBox", (HttpContext context, int count) =>
            {
                state.AddBoxes(state.RequireUser(context), count);
                return Abp.Ok(true);
            });
            app.MapPost(api + "UseTreasureBox", (HttpContext context, int count) =>
            {
                var user = state.RequireUser(context);
                var boxes = state.BoxesOf(user);
                lock (boxes)
                {
                    if (count < 1 || boxes.Count < count) return Abp.Ok(false);
                    boxes.RemoveRange(0, count);
                    state.BoxOpenedOn[user.Id] = DateTime.Today;
                    return Abp.Ok(true);
                }
            });
            app.MapGet(api + "GetUserBoxs", (HttpContext context) => Abp.Ok(Take(state, context, int.MaxValue)));
            app.MapGet(api + "GetUserTreatureBoxByCount", (HttpContext context, int count) => Abp.Ok(Take(state, context, count)));

            const string store = "/api/services/app/AwardStore/";
            var awards = state.Rewards.StoreAwards;
            app.MapGet(store + "GetAwards", () => Abp.Ok(awards.Select(a => (Item)a).ToList()));
            app.MapGet(store + "GetAwardParameters", (int awardId) => Abp.Ok(awards.FirstOrDefault(a => a.Id == awardId)?.Parameters));

            const string mine = "/api/services/app/UserAward/";
            List<int> Mine(HttpContext context) => state.UserAwards.GetOrAdd(state.RequireUser(context).Id, _ => new List<int>());
            app.MapPost(mine + "AddUserAward", (HttpContext context, int awardId) =>
            {
                var user = state.RequireUser(context);
                var award = awards.FirstOrDefault(a => a.Id == awardId);
                if (award == null || !state.AddGrade(user, -award.Grade, award.Name)) return Abp.Ok(false);
                var list = Mine(context);
                lock (list) list.Add(award.Id);
                return Abp.Ok(true);
            });
            app.MapPost(mine + "DeleteUserAward", (HttpContext context, int awardId) =>
            {
                var list = Mine(context);
                lock (list) return Abp.Ok(list.Remove(awardId));
            });
        }

        static List<TreasureBox> Take(ServerState state, HttpContext context, int count)
        {
            var boxes = state.BoxesOf(state.RequireUser(context));
            lock (boxes) return boxes.Take(count).ToList();
        }
    }
}
