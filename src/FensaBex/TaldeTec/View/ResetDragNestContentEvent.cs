/*
 * A message type whose only data is the string PanelName.
 */
namespace FensaBex.TaldeTec.View
{
    public class ResetDragNestContentEvent
    {
        public string PanelName { get; set; }
    }
}
