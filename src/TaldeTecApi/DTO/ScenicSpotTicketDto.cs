/*
 * Ticket data for a scenic spot: its name, intro, Attention, Pirce, whether it is on sale, and its
 * icon and detail image names.
 */
namespace TaldeTecApi.DTO
{
    public class ScenicSpotTicketDto
    {
        public string SceneName { get; set; }
        public string SceneIntro { get; set; }
        public string Attention { get; set; }
        public float Pirce { get; set; }
        public bool IsOnSell { get; set; }
        public string IconName { get; set; }
        public string DetailImageName { get; set; }
    }
}
