using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// The map's levels, from the coarsest (index 0) on, each with its two GPS/pixel reference points.
    /// </summary>
    public class MapInfoService : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        /// <summary>
        /// Null when the server does not answer.
        /// </summary>
        public async Task<List<MapDto>> GetMapInfos()
        {
            var res = await RestService.Get<List<MapDto>>("/services/app/MapInfo/GetMapInfos");
            return res.Success ? res.Result : null;
        }
    }
}
