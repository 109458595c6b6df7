// Part of the server stand-in: the MapInfoService operation (the map's levels with their reference points, from
// data/places.json).
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace Server.Api
{
    public static class MapInfoApi
    {
        public static void Map(WebApplication app, ServerState state)
        {
            var maps = state.Load<JsonObject>("places.json")["maps"];
            app.MapGet("/api/services/app/MapInfo/GetMapInfos", () => Abp.Ok(maps));
        }
    }
}
