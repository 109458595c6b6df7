// Part of the server stand-in: the CollectExchange operations of CollectExchangeService (collections of figures
// exchanged for an item, their states per user, and the points shop's items).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Server
{
    /// <summary>A collection: its figures exchange for its item.</summary>
    public class Collect
    {
        public int Id;
        public int RouteId;
        public bool InMainRoute;
        /// <summary>ExchangeMaterialType: 0 figures, 1 item parts.</summary>
        public int Type;
        public int ItemId;
        public List<int> Materials;
        public bool Hot;
    }

    public partial class ServerState
    {
        /// <summary>User id to the collections the user has exchanged.</summary>
        public readonly ConcurrentDictionary<int, HashSet<int>> ExchangedCollects = new ConcurrentDictionary<int, HashSet<int>>();

        /// <summary>CollectExchangeState: 0 exchanged, 1 every figure obtained, 2 not yet; always 2 without a user.</summary>
        public int CollectState(UserRecord user, Collect collect)
        {
            if (user == null) return 2;
            var done = ExchangedCollects.GetOrAdd(user.Id, _ => new HashSet<int>());
            lock (done) if (done.Contains(collect.Id)) return 0;
            return collect.Materials.All(m => IsAcquired(user, Figure(m))) ? 1 : 2;
        }
    }
}

namespace Server.Api
{
    public static class CollectExchangeApi
    {
        public static void Map(WebApplication app, ServerState state)
        {
            const string api = "/api/services/app/CollectExchange/";
            var rewards = state.Rewards;
            IEnumerable<Collect> OfRoute(int routeId) => rewards.Collects.Where(c => c.RouteId == routeId);
            IResult Collects(HttpContext context, IEnumerable<Collect> collects) =>
                Abp.Ok(collects.Select(c => ToDto(state, state.CurrentUser(context), c)).ToList());
            IResult States(HttpContext context, IEnumerable<Collect> collects)
            {
                var user = state.RequireUser(context);
                return Abp.Ok(collects.Select(c => new
                {
                    inMainRoute = c.InMainRoute,
                    collectExchangeId = c.Id,
                    isMaterialObtains = c.Materials.Select(m => state.IsAcquired(user, state.Figure(m))).ToList(),
                    state = state.CollectState(user, c)
                }).ToList());
            }

            app.MapGet(api + "GetAll", (HttpContext context) => Collects(context, rewards.Collects));
            app.MapGet(api + "GetAllStates", (HttpContext context) => States(context, rewards.Collects));
            app.MapGet(api + "GetCollectExchange", (HttpContext context, int routeId) => Collects(context, OfRoute(routeId)));
            app.MapGet(api + "GetCollectExchangeState", (HttpContext context) => States(context, rewards.Collects.Where(c => c.InMainRoute)));
            app.MapGet(api + "GetHotCollectExchange", (HttpContext context, int routeId) => Collects(context, OfRoute(routeId).Where(c => c.Hot)));
            app.MapGet(api + "GetHotCollectExchanges", (HttpContext context, int routeId) => States(context, OfRoute(routeId).Where(c => c.Hot)));
            app.MapGet(api + "GetExchangeItem", (int itemId) => Abp.Ok(rewards.Item(itemId)));
            app.MapGet(api + "GetShopItem", (int startIndex, int count) =>
                Abp.Ok(rewards.ShopItems.Skip(startIndex).Take(count).Select(rewards.Item).ToList()));
            app.MapPost(api + "SetCollectExchange", (HttpContext context, int collectExchangeId) =>
            {
                var user = state.RequireUser(context);
                var collect = rewards.Collects.FirstOrDefault(c => c.Id == collectExchangeId);
                var done = state.ExchangedCollects.GetOrAdd(user.Id, _ => new HashSet<int>());
                lock (done)
                {
                    if (collect == null || state.CollectState(user, collect) != 1) return Abp.Ok(false);
                    done.Add(collect.Id);
                }
                var item = rewards.Item(collect.ItemId);
                state.AddAward(user, new AwardRecord
                {
                    ItemId = item.Id, Type = item.Type, AwardType = 3, Name = item.Name, StartTime = DateTime.Now,
                    EndTime = DateTime.Now.AddDays(item.DateLine), Code = Guid.NewGuid().ToString("N")
                });
                return Abp.Ok(true);
            });
        }

        /// <summary>CollectExchangeDto, with the user's state.</summary>
        static object ToDto(ServerState state, UserRecord user, Collect collect)
        {
            return new
            {
                id = collect.Id,
                routeId = collect.RouteId,
                inMainRoute = collect.InMainRoute,
                type = collect.Type,
                exchangeMaterials = collect.Materials.Select(m => new { figure = state.FigureFor(user, state.Figure(m)) }).ToList(),
                item = state.Rewards.Item(collect.ItemId),
                state = state.CollectState(user, collect)
            };
        }
    }
}
