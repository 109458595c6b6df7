/*
 * Empty event class with no members; only the type is sent.
 */
namespace TaldeTec
{
    public class RefreshServesGuiEvent
    {
    }
}
