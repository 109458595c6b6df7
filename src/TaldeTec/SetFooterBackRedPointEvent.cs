/*
 * Carries one flag, IsActive, as an event's payload.
 */
namespace TaldeTec
{
    public class SetFooterBackRedPointEvent
    {
        public bool IsActive { get; set; }
    }
}
