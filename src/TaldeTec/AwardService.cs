using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// The signed-in user's treasure (lucky) boxes.
    /// </summary>
    public class AwardService : SystemService
    {
        private const string Api = "/services/app/Award/";

        [Inject]
        public RestService RestService { get; set; }

        /// <summary>
        /// Gives the user count more boxes.
        /// </summary>
        public async Task<bool> AddreasureBox(int count)
        {
            return (await RestService.Post<bool>(Api + "AddreasureBox?count=" + count)).Result;
        }

        /// <summary>
        /// Takes count boxes from the user; false when the user has fewer (already opened).
        /// </summary>
        public async Task<bool> UseTreasureBox(int count)
        {
            return (await RestService.Post<bool>(Api + "UseTreasureBox?count=" + count)).Result;
        }

        /// <summary>
        /// Null when the server does not answer.
        /// </summary>
        public async Task<List<TreasureBoxDto>> GetUserBoxs()
        {
            var res = await RestService.Get<List<TreasureBoxDto>>(Api + "GetUserBoxs");
            return res.Success ? res.Result : null;
        }

        /// <summary>
        /// At most count of the user's boxes; null when the server does not answer.
        /// </summary>
        public async Task<List<TreasureBoxDto>> GetUserTreatureBoxByCount(int count)
        {
            var res = await RestService.Get<List<TreasureBoxDto>>(Api + "GetUserTreatureBoxByCount",
                new Dictionary<string, string> { { "count", count.ToString() } });
            return res.Success ? res.Result : null;
        }
    }
}
