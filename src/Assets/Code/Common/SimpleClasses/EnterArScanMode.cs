/*
 * Has no members, so an instance carries nothing beyond its type.
 */
namespace Assets.Code.Common.SimpleClasses
{
    public class EnterArScanMode
    {
    }
}
