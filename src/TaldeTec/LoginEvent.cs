/*
 * Plain data object reporting one outcome flag, IsSuccess.
 */
namespace TaldeTec
{
    public class LoginEvent
    {
        public bool IsSuccess { get; set; }
    }
}
