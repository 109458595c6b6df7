using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class CommonService : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        /// <summary>
        /// True when the app server answers.
        /// </summary>
        public async Task<bool> CheckNet()
        {
            var result = await RestService.Get<bool>("/services/app/Common/CheckNet");
            return result.Success && result.Result;
        }

        /// <summary>
        /// Null when the server does not answer.
        /// </summary>
        public async Task<CommonDataDto> GetCommonData()
        {
            var result = await RestService.Get<CommonDataDto>("/services/app/Common/GetCommonData");
            return result.Success ? result.Result : null;
        }
    }
}
