// Part of the server stand-in: the ServeService operations (the service tab's recommendations and the partners'
// adverts), from data/scenic.json.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace Server.Api
{
    public static class ServeApi
    {
        public static void Map(WebApplication app, ServerState state)
        {
            var seed = state.Load<JsonObject>("scenic.json");
            app.MapGet("/api/services/app/Serve/GetServeRecommends", () => Abp.Ok(seed["serveRecommends"]));
            app.MapGet("/api/services/app/Serve/GetCYTANOAds", () => Abp.Ok(seed["ads"]));
        }
    }
}
