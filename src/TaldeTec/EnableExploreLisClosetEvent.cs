/*
 * Message with one bool, UnEnable, which is false unless set.
 */
namespace TaldeTec
{
    public class EnableExploreLisClosetEvent
    {
        public bool UnEnable { get; set; }
    }
}
