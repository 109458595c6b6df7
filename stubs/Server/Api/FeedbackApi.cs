// Part of the server stand-in: the feedback that OpinionGui sends (QuestionDto), checked and kept in memory.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Server
{
    /// <summary>QuestionDto: the feedback, with the reply address and the user who sent it (0 when signed out).</summary>
    public class FeedbackRecord
    {
        public int Id;
        public int UserId;
        public string MailAddr;
        public string Content;
    }

    public partial class ServerState
    {
        public readonly List<FeedbackRecord> Questions = new List<FeedbackRecord>();
    }
}

namespace Server.Api
{
    public static class FeedbackApi
    {
        public const int ContentLimit = 100;
        static readonly Regex MailRule = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        public static void Map(WebApplication app, ServerState state)
        {
            app.MapPost("/api/services/app/Feedback/CreateQuestion", (HttpContext context, FeedbackRecord question) =>
            {
                if (string.IsNullOrWhiteSpace(question.Content)) return Abp.Fail("发送内容不能为空", 400);
                if (question.Content.Length > ContentLimit) return Abp.Fail("提交内容最多100个字", 400);
                if (!string.IsNullOrEmpty(question.MailAddr) && !MailRule.IsMatch(question.MailAddr)) return Abp.Fail("邮箱格式不正确", 400);
                lock (state.Questions)
                {
                    question.Id = state.Questions.Count + 1;
                    question.UserId = state.CurrentUser(context)?.Id ?? 0;
                    state.Questions.Add(question);
                }
                return Abp.Ok(question);
            });
        }
    }
}
