// Part of the server stand-in: the CommonService operations (network check, server-side settings from data/common.json).
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace Server
{
    public partial class ServerState
    {
        /// <summary>GetCommonData's result, e.g. {"IOSFunction": true} (shows third-party login).</summary>
        public JsonObject Common;
    }
}

namespace Server.Api
{
    public static class CommonApi
    {
        public static void Map(WebApplication app, ServerState state)
        {
            state.Common = state.Load<JsonObject>("common.json");
            app.MapGet("/api/services/app/Common/CheckNet", () => Abp.Ok(true));
            app.MapGet("/api/services/app/Common/GetCommonData", () => Abp.Ok(state.Common));
        }
    }
}
