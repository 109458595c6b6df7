// Part of the server stand-in: the ExploreEvent operations (what happens at an explore point: the quiz's dialogs,
// questions and answers, the AR role and its dialog, the audio tape, the history), seeded from data/explores.json.
// The AR interaction of a place asks for its role by the place's id.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace Server
{
    /// <summary>ExploreQuetionDto, and the index (0 = A) of its right option, which is not sent.</summary>
    public class QuestionRecord
    {
        public int Id, ExploreId;
        public string Question, OptionA, OptionB, OptionC, OptionD, Explain;
        public int Answer;
    }

    public class ExploreEventSeed
    {
        public List<QuestionRecord> Questions;
        public JsonArray Dialogs, Roles, RoleDialogs, Tapes, Histories;
    }
}

namespace Server.Api
{
    public static class ExploreEventApi
    {
        public static void Map(WebApplication app, ServerState state)
        {
            const string api = "/api/services/app/ExploreEvent/";
            var seed = state.Load<ExploreEventSeed>("explores.json");
            IEnumerable<JsonNode> Of(JsonArray items, int exploreId) => items.Where(i => (int)i["exploreId"] == exploreId);

            app.MapGet(api + "GetDialogs", (int exploreId) => Abp.Ok(Of(seed.Dialogs, exploreId).ToList()));
            app.MapGet(api + "GetQuestions", (int exploreId) => Abp.Ok(seed.Questions.Where(q => q.ExploreId == exploreId)
                .Select(q => new { q.Id, q.Question, q.OptionA, q.OptionB, q.OptionC, q.OptionD, q.Explain }).ToList()));
            app.MapGet(api + "GetIsOptionRight", (int answerId, int questionId) =>
            {
                var question = seed.Questions.FirstOrDefault(q => q.Id == questionId);
                return question == null ? Abp.Fail("No such question", 404) : Abp.Ok(question.Answer == answerId);
            });
            app.MapGet(api + "GetExploreRole", (int exploreId) => Abp.Ok(Of(seed.Roles, exploreId).FirstOrDefault()));
            app.MapGet(api + "GetExploreRoleDialog", (int exploreId) => Abp.Ok(Of(seed.RoleDialogs, exploreId).ToList()));
            app.MapGet(api + "GetExploreTape", (int exploreId) => Abp.Ok(Of(seed.Tapes, exploreId).FirstOrDefault()));
            app.MapGet(api + "GetExploreHistory", (int exploreId) => Abp.Ok(Of(seed.Histories, exploreId).FirstOrDefault()));
        }
    }
}
