// Part of the server stand-in: the UserExchangeItem operations of CollectExchangeService (the signed-in user's
// awards: coupons from the shop and lucky boxes, and collection rewards; their use and expiry).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Server
{
    /// <summary>UserExchangeItemDto: one award a user got, as the app records it.</summary>
    public class AwardRecord
    {
        public int Id;
        public long UserId;
        public int ItemId;
        public int Type;
        /// <summary>AwardType: 0 lucky box, 1 shop exchange, 3 collection.</summary>
        public int AwardType;
        public float MinOder;
        public string Name;
        public float Amount;
        public int Grade;
        public DateTime StartTime;
        public DateTime EndTime;
        public string Code;
        public bool IsUse;

        public bool IsOverDue => EndTime < DateTime.Now;
    }

    public partial class ServerState
    {
        /// <summary>User id to the user's awards, oldest first.</summary>
        public readonly ConcurrentDictionary<int, List<AwardRecord>> Awards = new ConcurrentDictionary<int, List<AwardRecord>>();
        int _lastAwardId;

        public List<AwardRecord> AwardsOf(UserRecord user)
        {
            return Awards.GetOrAdd(user.Id, _ => new List<AwardRecord>());
        }

        public AwardRecord AddAward(UserRecord user, AwardRecord award)
        {
            award.Id = System.Threading.Interlocked.Increment(ref _lastAwardId);
            award.UserId = user.Id;
            var awards = AwardsOf(user);
            lock (awards) awards.Add(award);
            return award;
        }

        /// <summary>The user's awards that the filter keeps, newest first.</summary>
        public List<AwardRecord> FindAwards(UserRecord user, Func<AwardRecord, bool> filter)
        {
            var awards = AwardsOf(user);
            lock (awards) return awards.Where(filter).Reverse().ToList();
        }
    }
}

namespace Server.Api
{
    public static class UserExchangeItemApi
    {
        public static void Map(WebApplication app, ServerState state)
        {
            const string api = "/api/services/app/UserExchangeItem/";
            IResult Awards(HttpContext context, Func<AwardRecord, bool> filter, int count = int.MaxValue) =>
                Abp.Ok(state.FindAwards(state.RequireUser(context), filter).Take(count).Select(a => ToDto(state, a)).ToList());

            app.MapGet(api + "GetUserAllAward", (HttpContext context) => Awards(context, a => !a.IsUse && !a.IsOverDue));
            app.MapGet(api + "GetOverDueAwards", (HttpContext context) => Awards(context, a => a.IsUse || a.IsOverDue));
            app.MapGet(api + "GetUserAwardsByCount", (HttpContext context, int count) => Awards(context, a => !a.IsUse && !a.IsOverDue, count));
            app.MapPost(api + "CheckAwardIsOverDue", (HttpContext context) =>
            {
                state.RequireUser(context);
                return Abp.Ok();
            });
            app.MapGet(api + "GetUserTradeRecords", (HttpContext context) => Abp.Ok(state.FindAwards(state.RequireUser(context), a => true)));
            app.MapGet(api + "GetUserTreasureBoxRecords", (HttpContext context) =>
                Abp.Ok(state.FindAwards(state.RequireUser(context), a => a.AwardType == 0)));
            app.MapPost(api + "RecordExchangeShopToAward", (HttpContext context, AwardRecord record) =>
            {
                state.AddAward(state.RequireUser(context), record);
                return Abp.Ok();
            });
            app.MapPost(api + "SetExchangeAwardUse", (HttpContext context, string code) =>
            {
                var award = state.FindAwards(state.RequireUser(context), a => a.Code == code).FirstOrDefault();
                if (award == null || award.IsUse || award.IsOverDue) return Abp.Ok(false);
                award.IsUse = true;
                return Abp.Ok(true);
            });
        }

        /// <summary>ExchangeAwardDto: the award with its item's picture, text and place; DateLine counts the days it is valid.</summary>
        static object ToDto(ServerState state, AwardRecord award)
        {
            var item = state.Rewards.Item(award.ItemId) ?? new Item();
            return new
            {
                itemId = award.ItemId,
                name = award.Name,
                iconName = item.IconName,
                intro = item.Intro,
                address = item.Address,
                dateLine = (award.EndTime.Date - award.StartTime.Date).Days,
                type = award.Type,
                startTime = award.StartTime,
                code = award.Code,
                isUse = award.IsUse
            };
        }
    }
}
