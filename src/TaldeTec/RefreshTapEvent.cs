/*
 * Event carrying one explore id, the ExploreId property, and nothing more.
 */
namespace TaldeTec
{
    public class RefreshTapEvent
    {
        public int ExploreId { get; set; }
    }
}
