// Part of the server stand-in: the AccomplishmentService operations (achievements, reached from the user's sign-ins,
// points gained, awards and collections).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Server
{
    /// <summary>An achievement: reached when the user has Count of Kind (signs: days signed in, points: points
    /// gained in all, awards: awards got, collects: collections exchanged).</summary>
    public class Accomplishment
    {
        public int Id;
        public string Name;
        public string Condition;
        public int Grade;
        public int Order;
        public string Kind;
        public int Count;
        public string BadgePicture;
    }

    public partial class Rewards
    {
        public List<Accomplishment> Accomplishments;
    }

    public partial class ServerState
    {
        /// <summary>"user id@achievement id" to the time the achievement was first found reached.</summary>
        public readonly ConcurrentDictionary<string, DateTime> Reached = new ConcurrentDictionary<string, DateTime>();

        public int Progress(UserRecord user, string kind)
        {
            switch (kind)
            {
                case "signs":
                    var days = SignDaysOf(user);
                    lock (days) return days.Count;
                case "points":
                    var records = GradeRecordsOf(user);
                    lock (records) return records.Where(r => r.Grade > 0).Sum(r => r.Grade);
                case "awards":
                    return FindAwards(user, a => true).Count;
                default:
                    return FindAwards(user, a => a.AwardType == 3).Count;
            }
        }
    }
}

namespace Server.Api
{
    public static class AccomplishmentApi
    {
        public static void Map(WebApplication app, ServerState state)
        {
            app.MapGet("/api/services/app/Accomplishment/GetAccomplishments", (HttpContext context) =>
            {
                var user = state.RequireUser(context);
                return Abp.Ok(state.Rewards.Accomplishments.Select(a =>
                {
                    var key = user.Id + "@" + a.Id;
                    if (!state.Reached.ContainsKey(key) && state.Progress(user, a.Kind) >= a.Count) state.Reached.TryAdd(key, DateTime.Now);
                    var reached = state.Reached.TryGetValue(key, out var time);
                    return new
                    {
                        id = a.Id, name = a.Name, condition = a.Condition, grade = a.Grade, order = a.Order, badgePicture = a.BadgePicture,
                        state = reached ? 0 : 1, getTime = reached ? time.ToString("yyyy-MM-dd") : ""
                    };
                }).ToList());
            });
        }
    }
}
