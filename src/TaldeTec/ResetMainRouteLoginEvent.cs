/*
 * Empty event class; its type is the only information it carries.
 */
namespace TaldeTec
{
    public class ResetMainRouteLoginEvent
    {
    }
}
