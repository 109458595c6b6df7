// Part of the server stand-in: the administrator's operations (IsAdministratorController): who is one
// (data/misc.json), and the check of an award's QR code, which uses the award up.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Server
{
    public partial class ServerState
    {
        /// <summary>The ids of the users who may check awards.</summary>
        public List<int> Administrators;
    }
}

namespace Server.Api
{
    public static class AdministratorApi
    {
        class Seed
        {
            public List<int> Administrators;
        }

        public static void Map(WebApplication app, ServerState state)
        {
            const string api = "/api/services/app/Administrator/";
            state.Administrators = state.Load<Seed>("misc.json").Administrators;
            bool IsAdministrator(HttpContext context) => state.Administrators.Contains(state.RequireUser(context).Id);

            app.MapPost(api + "CheckQRCode", (HttpContext context, int type, string code) =>
            {
                if (!IsAdministrator(context)) return Abp.Fail("没有核销权限", 403);
                var award = state.Awards.Values.SelectMany(awards =>
                {
                    lock (awards) return awards.ToArray();
                }).FirstOrDefault(a => a.Code == code && a.Type == type);
                if (award == null) return Abp.Fail("奖品不存在", 404);
                if (award.IsUse) return Abp.Fail("奖品已使用", 400);
                if (award.IsOverDue) return Abp.Fail("奖品已过期", 400);
                award.IsUse = true;
                return Abp.Ok(true);
            });
        }
    }
}
