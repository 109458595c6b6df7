// Part of the server stand-in: the WeatherService operation, the weather of the scenic area from data/scenic.json
// (a live report and a forecast from today on).
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace Server.Api
{
    public static class WeatherApi
    {
        public static void Map(WebApplication app, ServerState state)
        {
            var weather = state.Load<JsonObject>("scenic.json")["weather"];
            app.MapGet("/api/services/app/Weather/GetWeather", () =>
            {
                var answer = weather.DeepClone();
                foreach (var (day, i) in answer["forecasts"].AsArray().Select((d, i) => (d, i)))
                {
                    day["date"] = DateTime.Today.AddDays(i).ToString("MM-dd");
                }
                return Abp.Ok(answer);
            });
        }
    }
}
