/*
 * Event carrying a scenic id; ScenicNoteView's more button publishes it with 1.
 */
namespace TaldeTec
{
    public class RefreshScenicNoteViewEvent
    {
        public int ScenicId { get; set; }
    }
}
