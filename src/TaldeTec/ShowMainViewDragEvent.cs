/*
 * Carries one flag, IsShowPanel, as an event's payload.
 */
namespace TaldeTec
{
    public class ShowMainViewDragEvent
    {
        public bool IsShowPanel { get; set; }
    }
}
