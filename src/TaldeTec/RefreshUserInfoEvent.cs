/*
 * Empty event class carrying no data beyond its own type.
 */
namespace TaldeTec
{
    public class RefreshUserInfoEvent
    {
    }
}
