// Part of the server stand-in: the ABP envelope (AbpRestResult) that every API answer is wrapped in.
using System;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Server
{
    public class AbpEnvelope
    {
        public object Result { get; set; }
        public string TargetUrl { get; set; }
        public bool Success { get; set; }
        public AbpError Error { get; set; }
        public bool UnAuthorizedRequest { get; set; }
        public bool __abp { get; set; } = true;
    }

    public class AbpError
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public string Details { get; set; }
    }

    /// <summary>Thrown by ServerState.RequireUser when a call needs sign-in and has no valid token.</summary>
    public class SignInRequiredException : Exception
    {
    }

    public static class Abp
    {
        /// <summary>ABP's JSON: camelCase names, fields included, names read case-insensitively, Chinese unescaped.</summary>
        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions(JsonSerializerDefaults.Web)
        {
            IncludeFields = true,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        public static IResult Ok(object result = null)
        {
            return Results.Json(new AbpEnvelope { Result = result, Success = true }, Json);
        }

        public static IResult Fail(string message, int status = 500)
        {
            return Results.Json(new AbpEnvelope { Error = new AbpError { Message = message } }, Json, statusCode: status);
        }

        public static IResult Unauthorized()
        {
            return Results.Json(new AbpEnvelope
            {
                Error = new AbpError { Message = "Current user did not login to the application!" },
                UnAuthorizedRequest = true
            }, Json, statusCode: 401);
        }

        /// <summary>Middleware: a call that needs sign-in gets 401, any other exception 500, both as envelopes.</summary>
        public static async Task CatchErrors(HttpContext context, Func<Task> next, ILogger log)
        {
            IResult answer;
            try
            {
                await next();
                return;
            }
            catch (SignInRequiredException)
            {
                answer = Unauthorized();
            }
            catch (Exception e)
            {
                log.LogError(e, "{Path} failed", context.Request.Path);
                answer = Fail(e.Message);
            }
            if (!context.Response.HasStarted) await answer.ExecuteAsync(context);
        }
    }
}
