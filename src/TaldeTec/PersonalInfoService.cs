using System.Threading.Tasks;
using Newtonsoft.Json;
using uFrame.IOC;
using TaldeTec.SimpleClasses;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    /// <summary>
    /// The signed-in user's personal info: nickname, sex, birthday, and whether a role was created.
    /// </summary>
    public class PersonalInfoService : SystemServiceMonoBehavior
    {
        private const string Api = "/services/app/PersonalInfo/";

        [Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
            OnEvent<ResetUserNameEvent>().Subscribe(ResetUserName).DisposeWith(this);
        }

        /// <summary>
        /// PersonalInfoGui's new nickname: its callback runs once the server has stored it.
        /// </summary>
        private async void ResetUserName(ResetUserNameEvent evt)
        {
            if (!await SetNickname(evt.Name))
            {
                Publish(new ShowHintCommand("昵称修改失败"));
            }
            else if (evt.Callback != null)
            {
                evt.Callback();
            }
        }

        /// <summary>
        /// Null when signed out or the server fails.
        /// </summary>
        public async Task<PersonalInfoDto> GetPersonalInfo()
        {
            var result = await RestService.Get<PersonalInfoDto>(Api + "GetPersonalInfo");
            return result.Success ? result.Result : null;
        }

        /// <summary>
        /// The name shown for the user (the nickname).
        /// </summary>
        public async Task<string> GetUserName()
        {
            var result = await RestService.Get<string>(Api + "GetUserName");
            return result.Success ? result.Result : "";
        }

        /// <summary>
        /// False when the server refuses the name (empty, with a space, or longer than 6 characters).
        /// </summary>
        public async Task<bool> SetNickname(string nickname)
        {
            var result = await RestService.Post<bool>(Api + "SetNickname?nickname=" + System.Uri.EscapeDataString(nickname ?? ""));
            return result.Success && result.Result;
        }

        /// <summary>
        /// Stores the sex, the birthday when given and the nickname when given; Created is kept as it is.
        /// </summary>
        public Task<bool> ChangePersonalInfo(PersonalInfoDto info)
        {
            return Post("ChangePersonalInfo", info);
        }

        /// <summary>
        /// Creates the user's role: the character's sex and the nickname; Created becomes true.
        /// </summary>
        public Task<bool> CreateRole(string nickname, bool sex)
        {
            return Post("CreateRole", new PersonalInfoDto { Nickname = nickname, Sex = sex });
        }

        private async Task<bool> Post(string method, PersonalInfoDto info)
        {
            var result = await RestService.Post<bool>(Api + method, JsonConvert.SerializeObject(info));
            return result.Success && result.Result;
        }
    }
}
