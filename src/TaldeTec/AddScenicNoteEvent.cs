/*
 * A message type whose only data is the string Content.
 */
namespace TaldeTec
{
    public class AddScenicNoteEvent
    {
        public string Content { get; set; }
    }
}
