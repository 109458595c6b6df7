/*
 * Event carrying a single flag, ForMine, and no other data.
 */
namespace TaldeTec
{
    public class RefreshMineAwardsEvent
    {
        public bool ForMine { get; set; }
    }
}
