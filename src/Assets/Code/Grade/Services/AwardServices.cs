using System.Collections.Generic;
using System.Threading.Tasks;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;

namespace Assets.Code.Grade.Services
{
    /// <summary>
    /// The award store: awards bought with points, and the lines of an award's detail.
    /// </summary>
    public class AwardServices : SystemService
    {
        private const string Api = "/services/app/AwardStore/";

        [Inject]
        public RestService RestService { get; set; }

        /// <summary>
        /// Null when the server fails.
        /// </summary>
        public async Task<List<ItemDto>> GetAwards()
        {
            var res = await RestService.Get<List<ItemDto>>(Api + "GetAwards");
            return res.Success ? res.Result : null;
        }

        public async Task<List<AwardParameterDto>> GetAwardParameters(int awardId)
        {
            var res = await RestService.Get<List<AwardParameterDto>>(Api + "GetAwardParameters",
                new Dictionary<string, string> { { "awardId", awardId.ToString() } });
            return res.Success ? res.Result : null;
        }
    }
}
