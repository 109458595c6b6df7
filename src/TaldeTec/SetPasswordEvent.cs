/*
 * Carries one success flag, set by the constructor and settable afterwards.
 */
namespace TaldeTec
{
    public class SetPasswordEvent
    {
        public SetPasswordEvent(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; set; }
    }
}
