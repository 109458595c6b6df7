/*
 * Empty event class; it holds no properties, only its type.
 */
namespace TaldeTec
{
    public class RefreshRouteListEvent
    {
    }
}
