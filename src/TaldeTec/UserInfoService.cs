using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// What the user screens show of the signed-in user: the profile and the points (grade).
    /// </summary>
    public class UserInfoService : SystemServiceMonoBehavior
    {
        private const string Api = "/services/app/UserInfo/";

        [Inject]
        public RestService RestService { get; set; }

        [Inject]
        public UserService UserService { get; set; }

        /// <summary>
        /// The profile; an empty one when signed out or the server fails, so that screens show no user.
        /// </summary>
        public async Task<UserDto> GetPersonalInfoOutput()
        {
            if (!UserService.IsLogin())
            {
                return new UserDto();
            }

            var result = await RestService.Get<UserDto>(Api + "GetPersonalInfoOutput");
            return result.Success && result.Result != null ? result.Result : new UserDto();
        }

        /// <summary>
        /// The user's points; 0 when signed out or the server fails.
        /// </summary>
        public async Task<int> GetUserGrade()
        {
            var result = await RestService.Get<int>(Api + "GetUserGrade");
            return result.Success ? result.Result : 0;
        }
    }
}
