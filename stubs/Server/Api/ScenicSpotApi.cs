// Part of the server stand-in: the legacy ScenicSpot resource that ScenicSpotService asks through NetworkService
// (the spot, its videos and its tickets), seeded from data/scenic.json.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace Server.Api
{
    public static class ScenicSpotApi
    {
        public static void Map(WebApplication app, ServerState state)
        {
            var seed = state.Load<JsonObject>("scenic.json");
            app.MapGet("/api/ScenicSpot", (int id) => Abp.Ok(id == ScenicAreaApi.AreaId ? seed["scenicSpot"] : null));
            app.MapGet("/api/ScenicSpot/{id:int}/videos", (int id) => Abp.Ok(id == ScenicAreaApi.AreaId ? seed["videos"] : null));
            app.MapGet("/api/ScenicSpot/{id:int}/Tickets", (int id) => Abp.Ok(id == ScenicAreaApi.AreaId ? seed["tickets"] : null));
        }
    }
}
