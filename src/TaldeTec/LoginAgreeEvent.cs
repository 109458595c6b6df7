/*
 * Plain data object holding a single agreement flag, IsAgree.
 */
namespace TaldeTec
{
    public class LoginAgreeEvent
    {
        public bool IsAgree { get; set; }
    }
}
