/*
 * Event that carries two flags, IsClose and PlayAni, for its handlers to read.
 */
namespace TaldeTec
{
    public class CloseExploreListEvent
    {
        public bool IsClose { get; set; }
        public bool PlayAni { get; set; }
    }
}
