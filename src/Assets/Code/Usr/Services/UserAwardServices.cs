using System.Threading.Tasks;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;

namespace Assets.Code.Usr.Services
{
    /// <summary>
    /// The awards the signed-in user bought in the award store.
    /// </summary>
    public class UserAwardServices : SystemService
    {
        private const string Api = "/services/app/UserAward/";

        [Inject]
        public RestService RestService { get; set; }

        /// <summary>
        /// Buys the award with the user's points; false when they are too few.
        /// </summary>
        public async Task<bool> AddUserAward(int awardId)
        {
            return (await RestService.Post<bool>(Api + "AddUserAward?awardId=" + awardId)).Result;
        }

        public async Task<bool> DeleteUserAward(int awardId)
        {
            return (await RestService.Post<bool>(Api + "DeleteUserAward?awardId=" + awardId)).Result;
        }
    }
}
