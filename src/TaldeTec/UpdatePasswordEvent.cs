/*
 * Event carrying whether a password update succeeded, with the flag set by the constructor.
 */
namespace TaldeTec
{
    public class UpdatePasswordEvent
    {
        public UpdatePasswordEvent(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; set; }
    }
}
