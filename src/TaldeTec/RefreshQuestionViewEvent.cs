/*
 * Event carrying one explore id in ExploreId and no other data.
 */
namespace TaldeTec
{
    public class RefreshQuestionViewEvent
    {
        public int ExploreId { get; set; }
    }
}
