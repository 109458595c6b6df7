// Part of the server stand-in: the PublicPlaceService operation (toilets, traffic, cultural centres, from
// data/places.json).
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace Server.Api
{
    public static class PublicPlaceApi
    {
        public static void Map(WebApplication app, ServerState state)
        {
            var publicPlaces = state.Load<JsonObject>("places.json")["publicPlaces"];
            app.MapGet("/api/services/app/PublicPlace/GetPublicPlaces", () => Abp.Ok(publicPlaces));
        }
    }
}
