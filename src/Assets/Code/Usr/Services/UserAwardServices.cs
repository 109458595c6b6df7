using uFrame.Kernel;

namespace Assets.Code.Usr.Services
{
    public class UserAwardServices : SystemService
    {
    }
}
