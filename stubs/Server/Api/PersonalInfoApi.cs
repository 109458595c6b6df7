// Part of the server stand-in: the PersonalInfoService and UserInfoService operations (the signed-in user's
// nickname, sex, birthday, role and points).
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Server.Api
{
    /// <summary>PersonalInfoDto as the app posts it.</summary>
    public class PersonalInfoBody
    {
        public string Nickname;
        public bool Sex;
        public DateTime? Birthday;
    }

    public static class PersonalInfoApi
    {
        public const int NicknameLimit = 6;

        public static void Map(WebApplication app, ServerState state)
        {
            const string api = "/api/services/app/PersonalInfo/";
            bool BadName(string name) => string.IsNullOrEmpty(name) || name.Contains(' ') || name.Length > NicknameLimit;

            app.MapGet(api + "GetPersonalInfo", (HttpContext context) =>
            {
                var user = state.RequireUser(context);
                return Abp.Ok(new { nickname = user.Nickname, sex = user.Sex, birthday = user.Birthday, created = user.Created });
            });
            app.MapGet(api + "GetUserName", (HttpContext context) => Abp.Ok(state.RequireUser(context).Nickname));
            app.MapPost(api + "SetNickname", (HttpContext context, string nickname) =>
            {
                var user = state.RequireUser(context);
                if (BadName(nickname)) return Abp.Ok(false);
                user.Nickname = nickname;
                return Abp.Ok(true);
            });
            app.MapPost(api + "ChangePersonalInfo", (HttpContext context, PersonalInfoBody body) =>
            {
                var user = state.RequireUser(context);
                if (!string.IsNullOrEmpty(body.Nickname) && BadName(body.Nickname)) return Abp.Ok(false);
                user.Nickname = string.IsNullOrEmpty(body.Nickname) ? user.Nickname : body.Nickname;
                user.Sex = body.Sex;
                user.Birthday = body.Birthday ?? user.Birthday;
                return Abp.Ok(true);
            });
            app.MapPost(api + "CreateRole", (HttpContext context, PersonalInfoBody body) =>
            {
                var user = state.RequireUser(context);
                if (BadName(body.Nickname)) return Abp.Ok(false);
                user.Nickname = body.Nickname;
                user.Sex = body.Sex;
                user.Created = true;
                return Abp.Ok(true);
            });

            app.MapGet("/api/services/app/UserInfo/GetPersonalInfoOutput", (HttpContext context) =>
            {
                var user = state.RequireUser(context);
                return Abp.Ok(new
                {
                    id = user.Id,
                    username = user.Phone,
                    isAdministrator = state.Administrators.Contains(user.Id),
                    iconName = "UserIcons/" + user.Id,
                    nickname = user.Nickname,
                    sex = user.Sex,
                    birthday = user.Birthday,
                    grade = user.Grade
                });
            });
            app.MapGet("/api/services/app/UserInfo/GetUserGrade", (HttpContext context) => Abp.Ok(state.RequireUser(context).Grade));
        }
    }
}
