// Part of the server stand-in: the message centre (GetMessageService, MessageService): each user's messages from
// data/misc.json, and whether they are read.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Server
{
    /// <summary>A message as NewsDto carries it, with its user. Type: 0 award, 1 path, 2 signet (Parameter is a
    /// place id), 3 system.</summary>
    public class MessageRecord
    {
        public int Id;
        public int UserId;
        public int Type;
        public string Parameter;
        public DateTime GetTime;
        public string MessageContent;
        public bool ReadState;
    }

    public partial class ServerState
    {
        public List<MessageRecord> Messages;
    }
}

namespace Server.Api
{
    public static class MessageApi
    {
        class Seed
        {
            public List<MessageRecord> Messages;
        }

        public static void Map(WebApplication app, ServerState state)
        {
            const string api = "/api/services/app/Message/";
            state.Messages = state.Load<Seed>("misc.json").Messages;
            MessageRecord[] Of(HttpContext context)
            {
                var user = state.RequireUser(context);
                lock (state.Messages) return state.Messages.Where(m => m.UserId == user.Id).ToArray();
            }

            app.MapGet(api + "GetNewMessageCount", (HttpContext context) => Abp.Ok(Of(context).Count(m => !m.ReadState)));
            app.MapGet(api + "GetMessages", (HttpContext context) =>
                Abp.Ok(Of(context).OrderByDescending(m => m.GetTime).Select(m => new
                {
                    m.Id, m.Type, m.Parameter, m.GetTime, m.MessageContent, m.ReadState
                })));
            app.MapPost(api + "SetMessageRead", (HttpContext context, int id) =>
            {
                var message = Of(context).FirstOrDefault(m => m.Id == id);
                if (message == null) return Abp.Fail("消息不存在", 404);
                message.ReadState = true;
                return Abp.Ok(true);
            });
        }
    }
}
