/*
 * Wraps three NetworkService GET calls for a scenic spot id: the spot itself, its video list and
 * its ticket list. Each method awaits the result and returns it as is, so nulls and exceptions
 * from NetworkService reach the callers unchanged.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TaldeTecApi.DTO;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
namespace TaldeTec
{
    
    /// <summary>
    /// Network access for scenic-spot data: the spot is "/ScenicSpot?Id=1", its videos and tickets
    /// "/ScenicSpot/1/videos" and "/ScenicSpot/1/Tickets".
    /// </summary>
    public class ScenicSpotService : SystemService
    {
        [Inject]
        public NetworkService NetworkService;

        public async Task<ScenicSpotDto> GetScene(int id)
        {
            // Here the id goes as a separate argument, while the other two calls build it into the
            // path.
            return await NetworkService.Get<ScenicSpotDto>("/ScenicSpot", id.ToString());
        }

        public async Task<List<ScenicSpotVideoDto>> GetVideoData(int id)
        {
            return await NetworkService.Get<List<ScenicSpotVideoDto>>("/ScenicSpot/" + id + "/videos");
        }

        public async Task<List<ScenicSpotTicketDto>> GetTickets(int id)
        {
            return await NetworkService.Get<List<ScenicSpotTicketDto>>("/ScenicSpot/" + id + "/Tickets");
        }
    }
}
