// Part of the server stand-in: the GradeService and GradeRecordServices operations (the signed-in user's points, the
// points record, daily sign-in and the daily tasks whose points the user claims).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Server
{
    public class GradeRecord
    {
        public string Name;
        public int Grade;
        public DateTime Time;
    }

    /// <summary>A daily task: Kind names what the user does today (exchange: a shop item, box: opens a box,
    /// collect: exchanges a collection), then claims Grade points once.</summary>
    public class GradeTask
    {
        public int Id;
        public string Name;
        public int Grade;
        public string Kind;
    }

    public partial class Rewards
    {
        /// <summary>Points for signing in once a day.</summary>
        public int SignGrade;
        public List<GradeTask> Tasks;
    }

    public partial class ServerState
    {
        /// <summary>User id to the points the user gained and spent, oldest first.</summary>
        public readonly ConcurrentDictionary<int, List<GradeRecord>> GradeRecords = new ConcurrentDictionary<int, List<GradeRecord>>();
        /// <summary>User id to the days the user signed in.</summary>
        public readonly ConcurrentDictionary<int, HashSet<DateTime>> SignDays = new ConcurrentDictionary<int, HashSet<DateTime>>();
        /// <summary>User id to the tasks claimed, as "task id@day".</summary>
        public readonly ConcurrentDictionary<int, HashSet<string>> ClaimedTasks = new ConcurrentDictionary<int, HashSet<string>>();

        public List<GradeRecord> GradeRecordsOf(UserRecord user)
        {
            return GradeRecords.GetOrAdd(user.Id, _ => new List<GradeRecord>());
        }

        public HashSet<DateTime> SignDaysOf(UserRecord user)
        {
            return SignDays.GetOrAdd(user.Id, _ => new HashSet<DateTime>());
        }

        /// <summary>Adds grade points (negative: takes them) with a record; refuses to take more than the user has.</summary>
        public bool AddGrade(UserRecord user, int grade, string name)
        {
            lock (user)
            {
                if (user.Grade + grade < 0) return false;
                user.Grade += grade;
                var records = GradeRecordsOf(user);
                lock (records) records.Add(new GradeRecord { Name = name, Grade = grade, Time = DateTime.Now });
                return true;
            }
        }

        /// <summary>Whether the user did today what the task asks: any box opened counts, a prize or not.</summary>
        public bool IsTaskDone(UserRecord user, GradeTask task)
        {
            if (task.Kind == "box") return BoxOpenedOn.TryGetValue(user.Id, out var day) && day == DateTime.Today;
            var awardType = task.Kind == "exchange" ? 1 : 3;
            return FindAwards(user, a => a.AwardType == awardType && a.StartTime.Date == DateTime.Today).Count > 0;
        }
    }
}

namespace Server.Api
{
    public static class GradeApi
    {
        public static void Map(WebApplication app, ServerState state)
        {
            const string api = "/api/services/app/Grade/";
            var rewards = state.Rewards;
            string Claim(GradeTask task) => task.Id + "@" + DateTime.Today.ToString("yyyy-MM-dd");

            app.MapGet(api + "GetUserGrade", (HttpContext context) => Abp.Ok(state.RequireUser(context).Grade));
            app.MapPost(api + "AddUserGrade", (HttpContext context, int grade) =>
                Abp.Ok(state.AddGrade(state.RequireUser(context), grade, grade < 0 ? "积分兑换" : "获得积分")));
            app.MapGet("/api/services/app/GradeRecord/GetGradeRecords", (HttpContext context) =>
            {
                var records = state.GradeRecordsOf(state.RequireUser(context));
                lock (records)
                    return Abp.Ok(records.AsEnumerable().Reverse().Select(r => new
                    {
                        name = r.Name, grade = r.Grade, suffix = r.Time.ToString("yyyy-MM-dd") + "," + r.Time.ToString("HH:mm")
                    }).ToList());
            });

            app.MapGet(api + "GetUserSign", (HttpContext context) =>
            {
                var days = state.SignDaysOf(state.RequireUser(context));
                lock (days)
                {
                    var day = days.Contains(DateTime.Today) ? DateTime.Today : DateTime.Today.AddDays(-1);
                    var count = 0;
                    while (days.Contains(day.AddDays(-count))) count++;
                    return Abp.Ok(new { isSigned = days.Contains(DateTime.Today), days = count });
                }
            });
            app.MapPost(api + "Sign", (HttpContext context) =>
            {
                var user = state.RequireUser(context);
                var days = state.SignDaysOf(user);
                lock (days) if (!days.Add(DateTime.Today)) return Abp.Ok(false);
                return Abp.Ok(state.AddGrade(user, rewards.SignGrade, "签到"));
            });

            app.MapGet(api + "GetGradeTasks", (HttpContext context) =>
            {
                var user = state.RequireUser(context);
                var claimed = state.ClaimedTasks.GetOrAdd(user.Id, _ => new HashSet<string>());
                lock (claimed)
                    return Abp.Ok(rewards.Tasks.Select(t => new
                    {
                        id = t.Id, name = t.Name, grade = t.Grade, isDone = state.IsTaskDone(user, t), isGot = claimed.Contains(Claim(t))
                    }).ToList());
            });
            app.MapPost(api + "FinishGradeTask", (HttpContext context, int taskId) =>
            {
                var user = state.RequireUser(context);
                var task = rewards.Tasks.FirstOrDefault(t => t.Id == taskId);
                var claimed = state.ClaimedTasks.GetOrAdd(user.Id, _ => new HashSet<string>());
                lock (claimed)
                    if (task == null || !state.IsTaskDone(user, task) || !claimed.Add(Claim(task))) return Abp.Ok(false);
                return Abp.Ok(state.AddGrade(user, task.Grade, task.Name));
            });
        }
    }
}
