/*
 * Message carrying one bool, isOn, which is false unless set.
 */
namespace TaldeTec
{
    public class ForgetPasswordEvent
    {
        public bool isOn { get; set; }
    }
}
