using System.Collections.Generic;
using System.Threading.Tasks;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;

namespace Assets.Code.Accomplishment.Services
{
    /// <summary>
    /// The signed-in user's achievements.
    /// </summary>
    public class AccomplishmentService : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        /// <summary>
        /// Null when signed out or the server fails.
        /// </summary>
        public async Task<List<AccomplishmentDto>> GetAccomplishments()
        {
            var res = await RestService.Get<List<AccomplishmentDto>>("/services/app/Accomplishment/GetAccomplishments");
            return res.Success ? res.Result : null;
        }
    }
}
