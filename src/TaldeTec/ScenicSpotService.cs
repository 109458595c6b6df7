using System.Collections.Generic;
using System.Threading.Tasks;
using TaldeTecApi.DTO;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
namespace TaldeTec
{
    
    /// <summary>
    /// Network access for scenic-spot data. Every request goes to the "/ScenicSpot" path followed
    /// by an id-based suffix.
    /// </summary>
    public class ScenicSpotService : SystemService
    {
        [Inject]
        public NetworkService NetworkService;

        public async Task<ScenicSpotDto> GetScene(int id)
        {
            // The request suffix is just the id, for example "1".
            return await NetworkService.Get<ScenicSpotDto>("/ScenicSpot", id.ToString());
        }

        public async Task<List<ScenicSpotVideoDto>> GetVideoData(int id)
        {
            // For example, id 1 requests "1/videos".
            return await NetworkService.Get<List<ScenicSpotVideoDto>>("/ScenicSpot", id + "/videos");
        }

        public async Task<List<ScenicSpotTicketDto>> GetTickets(int id)
        {
            // For example, id 1 requests "1/Tickets".
            return await NetworkService.Get<List<ScenicSpotTicketDto>>("/ScenicSpot", id + "/Tickets");
        }
    }
}
