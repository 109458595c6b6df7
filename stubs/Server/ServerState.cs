// Part of the server stand-in: its state in memory, seeded from the data folder; the users, sign-in tokens and SMS codes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Server
{
    public class UserRecord
    {
        public int Id;
        public string Phone;
        /// <summary>As the app sends it: plain letters and digits.</summary>
        public string Password;
        public string Nickname;
        /// <summary>Whether the user has created a role (PersonalInfoDto.Created).</summary>
        public bool Created;
        /// <summary>true: male.</summary>
        public bool Sex;
        public DateTime? Birthday;
        /// <summary>Points (the grade).</summary>
        public int Grade;
        public bool NotFirstAR;
        /// <summary>The icon as PNG; null until one is uploaded.</summary>
        public byte[] Icon;
        /// <summary>Third-party sign-in tokens by platform (ThirdLoginType: 1 WeChat, 2 QQ, 3 SinaWeibo).</summary>
        public Dictionary<int, string> ThirdTokens = new Dictionary<int, string>();
    }

    /// <summary>Area files add their own members in a partial part and seed them in their Map.</summary>
    public partial class ServerState
    {
        public readonly string DataDir;
        public readonly ILogger Log;
        public readonly List<UserRecord> Users;
        /// <summary>Sign-in token to user id.</summary>
        public readonly ConcurrentDictionary<string, int> Tokens = new ConcurrentDictionary<string, int>();
        /// <summary>Phone to the last SMS code sent to it.</summary>
        public readonly ConcurrentDictionary<string, string> SmsCodes = new ConcurrentDictionary<string, string>();

        public ServerState(string dataDir, ILogger log)
        {
            DataDir = dataDir;
            Log = log;
            Users = Load<List<UserRecord>>("users.json");
        }

        /// <summary>Reads data/{fileName} as JSON (names matched case-insensitively).</summary>
        public T Load<T>(string fileName)
        {
            return JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(DataDir, fileName)), Abp.Json);
        }

        public UserRecord FindUser(string phone)
        {
            return Users.FirstOrDefault(u => u.Phone == phone);
        }

        public string IssueToken(int userId)
        {
            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
            Tokens[token] = userId;
            return token;
        }

        /// <summary>The user that the request's "Authorization: Bearer" token signs in, or null.</summary>
        public UserRecord CurrentUser(HttpContext context)
        {
            var header = context.Request.Headers.Authorization.ToString();
            int id;
            if (!header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)
                || !Tokens.TryGetValue(header.Substring(7).Trim(), out id)) return null;
            return Users.FirstOrDefault(u => u.Id == id);
        }

        /// <summary>The signed-in user; without one the call is answered 401 + unAuthorizedRequest.</summary>
        public UserRecord RequireUser(HttpContext context)
        {
            return CurrentUser(context) ?? throw new SignInRequiredException();
        }

        /// <summary>Stand-in for the SMS gateway: a random 6-digit code, remembered and written to the log.</summary>
        public string SendSmsCode(string phone)
        {
            var code = RandomNumberGenerator.GetInt32(1000000).ToString("D6");
            SmsCodes[phone] = code;
            Log.LogInformation("SMS to {Phone}: {Code}", phone, code);
            return code;
        }
    }
}
