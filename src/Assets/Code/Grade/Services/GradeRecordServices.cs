using System.Collections.Generic;
using System.Threading.Tasks;
using Assets.Code.Mine.Dto;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;

namespace Assets.Code.Grade.Services
{
    /// <summary>
    /// The points the signed-in user gained and spent.
    /// </summary>
    public class GradeRecordServices : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        /// <summary>
        /// Newest first; null when signed out or the server fails.
        /// </summary>
        public async Task<List<GradeRecordDto>> GetGradeRecords()
        {
            var res = await RestService.Get<List<GradeRecordDto>>("/services/app/GradeRecord/GetGradeRecords");
            return res.Success ? res.Result : null;
        }
    }
}
