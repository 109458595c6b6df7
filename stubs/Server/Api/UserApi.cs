// Part of the server stand-in: the UserService operations (SMS-code, password and third-party sign-in, binding,
// passwords, the icon) and the users' icons under /files/UserIcons/.
using System.Collections.Concurrent;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Server
{
    public partial class ServerState
    {
        /// <summary>BinddingNumber: id to the phone bound under it.</summary>
        public readonly ConcurrentDictionary<string, string> NumberBindings = new ConcurrentDictionary<string, string>();

        /// <summary>Whether the code is the last one sent to the phone; a right code is used up.</summary>
        public bool TakeSmsCode(string phone, string code)
        {
            return !string.IsNullOrEmpty(code) && SmsCodes.TryRemove(new System.Collections.Generic.KeyValuePair<string, string>(phone ?? "", code));
        }

        /// <summary>The user of this phone; a new one, without a password, when the phone is new.</summary>
        public UserRecord FindOrAddUser(string phone)
        {
            lock (Users)
            {
                var user = FindUser(phone);
                if (user != null) return user;
                user = new UserRecord { Id = Users.Max(u => u.Id) + 1, Phone = phone, Nickname = "用户" + phone.Substring(7) };
                Users.Add(user);
                return user;
            }
        }
    }
}

namespace Server.Api
{
    /// <summary>SetUserIcon's body: the icon as base64 PNG.</summary>
    public class IconBody
    {
        public string Icon;
    }

    public static class UserApi
    {
        static readonly Regex PhoneRule = new Regex(@"^1[3-9]\d{9}$");
        static readonly Regex PasswordRule = new Regex("^[A-Za-z0-9]{6,18}$");

        public static void Map(WebApplication app, ServerState state)
        {
            const string api = "/api/services/app/User/";
            IResult SignIn(UserRecord user) => user == null
                ? Abp.Fail("登录失败")
                : Abp.Ok(new { isSuccess = true, token = state.IssueToken(user.Id), userName = user.Phone });
            string TokenOf(UserRecord user, int type) => user.ThirdTokens.TryGetValue(type, out var t) ? t : null;

            app.MapPost(api + "RequestVerificationCode", (string phone) =>
            {
                if (phone == null || !PhoneRule.IsMatch(phone)) return Abp.Fail("手机号码规范不符合", 400);
                state.SendSmsCode(phone);
                return Abp.Ok(true);
            });
            app.MapPost(api + "LoginByCode", (string phone, string code) =>
                SignIn(state.TakeSmsCode(phone, code) ? state.FindOrAddUser(phone) : null));
            app.MapPost(api + "LoginByPassword", (string phone, string password) =>
            {
                var user = state.FindUser(phone);
                return SignIn(user != null && user.Password != null && user.Password == password ? user : null);
            });
            app.MapPost(api + "LoginByThirdToken", (string userName, string token) =>
            {
                var user = state.FindUser(userName);
                return SignIn(user != null && !string.IsNullOrEmpty(token) && user.ThirdTokens.ContainsValue(token) ? user : null);
            });
            app.MapPost(api + "CheckThirdLogin", (int type, string token) =>
            {
                var user = state.Users.FirstOrDefault(u => !string.IsNullOrEmpty(token) && TokenOf(u, type) == token);
                return Abp.Ok(user == null ? null : new
                {
                    userName = user.Phone,
                    weChatToken = TokenOf(user, 1),
                    qqToken = TokenOf(user, 2),
                    sinaWeiboToken = TokenOf(user, 3)
                });
            });
            app.MapPost(api + "BindByThirdLoginValidate", (string phone, int type, string token) =>
            {
                var user = state.FindUser(phone);
                var bound = user == null ? null : TokenOf(user, type);
                return Abp.Ok(bound == null || bound == token);
            });
            app.MapPost(api + "BindByThirdLogin", (string phone, string code, int type, string token) =>
            {
                if (type < 1 || type > 3 || string.IsNullOrEmpty(token) || !state.TakeSmsCode(phone, code)) return SignIn(null);
                var user = state.FindOrAddUser(phone);
                var bound = TokenOf(user, type);
                if (bound != null && bound != token) return SignIn(null);
                user.ThirdTokens[type] = token;
                return SignIn(user);
            });
            app.MapPost(api + "BinddingNumber", (HttpContext context, string id, string phone) =>
            {
                var user = state.RequireUser(context);
                if (user.Phone != phone || string.IsNullOrEmpty(id)) return Abp.Ok(false);
                state.NumberBindings[id] = phone;
                return Abp.Ok(true);
            });
            app.MapPost(api + "IsDefaultPassword", (HttpContext context) => Abp.Ok(state.RequireUser(context).Password == null));
            app.MapPost(api + "SetUserPassword", (HttpContext context, string password) =>
            {
                var user = state.RequireUser(context);
                if (password == null || !PasswordRule.IsMatch(password)) return Abp.Ok(false);
                user.Password = password;
                return Abp.Ok(true);
            });
            app.MapPost(api + "UpdateUserPassword", (HttpContext context, string oldPassword, string newPassword) =>
            {
                var user = state.RequireUser(context);
                if (user.Password == null || user.Password != oldPassword || newPassword == null || !PasswordRule.IsMatch(newPassword)) return Abp.Ok(false);
                user.Password = newPassword;
                return Abp.Ok(true);
            });
            app.MapPost(api + "NotFirstAR", (HttpContext context) =>
            {
                state.RequireUser(context).NotFirstAR = true;
                return Abp.Ok(true);
            });
            app.MapPost(api + "SetUserIcon", (HttpContext context, IconBody body) =>
            {
                var user = state.RequireUser(context);
                user.Icon = System.Convert.FromBase64String(body.Icon);
                return Abp.Ok(true);
            });
            app.MapPost(api + "Logout", (HttpContext context) =>
            {
                var header = context.Request.Headers.Authorization.ToString();
                if (header.StartsWith("Bearer ")) state.Tokens.TryRemove(header.Substring(7).Trim(), out _);
                return Abp.Ok(true);
            });

            app.MapGet("/files/UserIcons/me", (HttpContext context) => Icon(state.RequireUser(context)));
            app.MapGet("/files/UserIcons/{id:int}", (int id) => Icon(state.Users.FirstOrDefault(u => u.Id == id)));
        }

        static IResult Icon(UserRecord user)
        {
            return user == null ? Results.NotFound() : Results.Bytes(user.Icon ?? ResourceFiles.BlankPng, "image/png");
        }
    }
}
