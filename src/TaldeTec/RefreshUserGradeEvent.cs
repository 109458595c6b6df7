/*
 * Empty event class; it has no properties, only a type.
 */
namespace TaldeTec
{
    public class RefreshUserGradeEvent
    {
    }
}
