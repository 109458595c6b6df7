// Part of the server stand-in: the GradeService operations (the signed-in user's points) and the points record.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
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

    public partial class ServerState
    {
        /// <summary>User id to the points the user gained and spent, oldest first.</summary>
        public readonly ConcurrentDictionary<int, List<GradeRecord>> GradeRecords = new ConcurrentDictionary<int, List<GradeRecord>>();

        /// <summary>Adds grade points (negative: takes them) with a record; refuses to take more than the user has.</summary>
        public bool AddGrade(UserRecord user, int grade, string name)
        {
            lock (user)
            {
                if (user.Grade + grade < 0) return false;
                user.Grade += grade;
                var records = GradeRecords.GetOrAdd(user.Id, _ => new List<GradeRecord>());
                lock (records) records.Add(new GradeRecord { Name = name, Grade = grade, Time = DateTime.Now });
                return true;
            }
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
            app.MapGet(api + "GetUserGrade", (HttpContext context) => Abp.Ok(state.RequireUser(context).Grade));
            app.MapPost(api + "AddUserGrade", (HttpContext context, int grade) =>
                Abp.Ok(state.AddGrade(state.RequireUser(context), grade, grade < 0 ? "积分兑换" : "获得积分")));
        }
    }
}
