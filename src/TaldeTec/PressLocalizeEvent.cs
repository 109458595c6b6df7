/*
 * An empty class with no members; only its type can carry meaning.
 */
namespace TaldeTec
{
    public class PressLocalizeEvent
    {
    }
}
