using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// The account: sign-in by SMS code, password or third-party token, phone binding, passwords, the icon.
    /// Signed in means a token in SettingService (sent as Bearer), kept across runs with the phone number;
    /// Logout forgets both and publishes LogoutEvent.
    /// </summary>
    public class UserService : SystemServiceMonoBehavior
    {
        private const string Api = "/services/app/User/";

        public static UserService Instance { get; private set; }

        public void Awake()
        {
            Instance = this;
        }

        [Inject]
        public RestService RestService { get; set; }

        [Inject]
        public SettingService SettingService { get; set; }

        /// <summary>
        /// The signed-in phone number; empty when signed out.
        /// </summary>
        public string UserName
        {
            get { return PlayerPrefs.GetString("UserName"); }
            private set { PlayerPrefs.SetString("UserName", value ?? ""); }
        }

        public bool IsLogin()
        {
            return !string.IsNullOrEmpty(SettingService.Token);
        }

        /// <summary>
        /// The phone number with its middle four digits hidden: 138****0001.
        /// </summary>
        public string GetMaskUsername()
        {
            var name = UserName;
            return name.Length < 11 ? name : name.Substring(0, 3) + "****" + name.Substring(7);
        }

        /// <summary>
        /// The server sends an SMS code to the phone.
        /// </summary>
        public Task<bool> RequestVerificationCode(string phone)
        {
            return Call("RequestVerificationCode", "phone", phone);
        }

        /// <summary>
        /// Signs in, or signs up a new phone number (without a password yet).
        /// </summary>
        public Task<LoginResultDto> LoginByCode(string phone, string code)
        {
            return SignIn("LoginByCode", "phone", phone, "code", code);
        }

        public Task<LoginResultDto> LoginByPassword(string phone, string password)
        {
            return SignIn("LoginByPassword", "phone", phone, "password", password);
        }

        /// <summary>
        /// Signs in with the platform token that CheckThirdLogin found on the user.
        /// </summary>
        public Task<LoginResultDto> LoginByThirdToken(string userName, string token)
        {
            return SignIn("LoginByThirdToken", "userName", userName, "token", token);
        }

        /// <summary>
        /// The user bound to this platform account, or null when none is.
        /// </summary>
        public async Task<ThirdUserDto> CheckThirdLogin(ThirdLoginType type, string token)
        {
            var result = await RestService.Post<ThirdUserDto>(Api + "CheckThirdLogin" + Query("type", ((int)type).ToString(), "token", token));
            return result.Success ? result.Result : null;
        }

        /// <summary>
        /// True when the phone may be bound to the platform account: it is new, or bound to no other one of that platform.
        /// </summary>
        public Task<bool> BindByThirdLoginValidate(string phone, string type, string token)
        {
            return Call("BindByThirdLoginValidate", "phone", phone, "type", type, "token", token);
        }

        /// <summary>
        /// Binds the platform account to the phone that the SMS code proves, and signs in.
        /// </summary>
        public async Task<bool> BindByThirdLogin(string phone, string code, string type, string token)
        {
            return (await SignIn("BindByThirdLogin", "phone", phone, "code", code, "type", type, "token", token)).IsSuccess;
        }

        /// <summary>
        /// Binds the signed-in phone number under the id given.
        /// </summary>
        public Task<bool> BinddingNumber(string id, string phone)
        {
            return Call("BinddingNumber", "id", id, "phone", phone);
        }

        /// <summary>
        /// True while the signed-in user has set no password of their own.
        /// </summary>
        public Task<bool> IsDefaultPassword()
        {
            return Call("IsDefaultPassword");
        }

        public Task<bool> SetUserPassword(string password)
        {
            return Call("SetUserPassword", "password", password);
        }

        public Task<bool> UpdateUserPassword(string oldPassword, string newPassword)
        {
            return Call("UpdateUserPassword", "oldPassword", oldPassword, "newPassword", newPassword);
        }

        /// <summary>
        /// Records that the user has done an AR interaction.
        /// </summary>
        public Task<bool> NotFirstAR()
        {
            return Call("NotFirstAR");
        }

        /// <summary>
        /// Uploads the icon, given as the raw RGBA32 pixels of a square texture, as a PNG.
        /// </summary>
        public Task<bool> SetUserIcon(byte[] rgba)
        {
            var side = (int)Math.Sqrt(rgba.Length / 4);
            var texture = new Texture2D(side, side);
            texture.SetPixels32(Enumerable.Range(0, side * side)
                .Select(i => new Color32(rgba[i * 4], rgba[i * 4 + 1], rgba[i * 4 + 2], rgba[i * 4 + 3])).ToArray());
            var body = JsonConvert.SerializeObject(new { Icon = Convert.ToBase64String(texture.EncodeToPNG()) });
            return Post("SetUserIcon", body);
        }

        public void Logout()
        {
            // The token is read as the request starts, so the server can drop it.
            RestService.Post<bool>(Api + "Logout");
            SettingService.Token = "";
            UserName = "";
            Publish(new LogoutEvent());
        }

        private async Task<LoginResultDto> SignIn(string method, params string[] args)
        {
            var result = await RestService.Post<LoginResultDto>(Api + method + Query(args));
            if (!result.Success || result.Result == null || !result.Result.IsSuccess)
            {
                return new LoginResultDto();
            }

            SettingService.Token = result.Result.Token;
            UserName = result.Result.UserName;
            return result.Result;
        }

        private Task<bool> Call(string method, params string[] args)
        {
            return Post(method + Query(args), null);
        }

        private async Task<bool> Post(string method, string body)
        {
            var result = await RestService.Post<bool>(Api + method, body);
            return result.Success && result.Result;
        }

        /// <summary>
        /// "?name=value&amp;..." from name, value pairs.
        /// </summary>
        private static string Query(params string[] args)
        {
            return args.Length == 0 ? "" : "?" + string.Join("&", Enumerable.Range(0, args.Length / 2)
                .Select(i => args[2 * i] + "=" + Uri.EscapeDataString(args[2 * i + 1] ?? "")));
        }
    }
}
