/*
 * An event type that carries a single boolean, IsHide.
 */
namespace TaldeTec
{
    public class HidePointEvent
    {
        public bool IsHide { get; set; }
    }
}
