/*
 * Empty event class; it carries no data beyond its type.
 */
namespace TaldeTec
{
    public class RefreshAtlasOverEvent
    {
    }
}
