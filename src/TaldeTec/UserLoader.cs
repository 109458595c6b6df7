/*
 * Concrete loader; all registration is inherited from UserLoaderBase.
 */
namespace TaldeTec
{
    public class UserLoader : UserLoaderBase
    {
    }
}
