/*
 * Empty event class; nothing travels with it except its type.
 */
namespace TaldeTec
{
    public class RefreshAFullingShotEvent
    {
    }
}
