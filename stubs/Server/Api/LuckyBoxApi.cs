// Part of the server stand-in: the LuckyBoxService operations (the prizes a box can hold and the most a user may win).
using System.Collections.Generic;
using Microsoft.AspNetCore.Builder;

namespace Server
{
    /// <summary>LuckyBoxDto: Chance is cumulative, rising to 1 over the list, as LuckyBoxGui's draw reads it.</summary>
    public class LuckyBox
    {
        public int ItemId;
        public float Money;
        public float Chance;
    }
}

namespace Server.Api
{
    public static class LuckyBoxApi
    {
        public static void Map(WebApplication app, ServerState state)
        {
            const string api = "/api/services/app/LuckyBox/";
            app.MapGet(api + "GetLuckyBoxs", () => Abp.Ok(state.Rewards.LuckyBoxes));
            app.MapGet(api + "GetLuckyBoxMaxMoney", () => Abp.Ok(new List<object> { new { maxMoney = state.Rewards.LuckyBoxMaxMoney } }));
        }
    }
}
