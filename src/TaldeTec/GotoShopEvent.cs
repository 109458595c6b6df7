/*
 * Empty message class; subscribers can tell it apart only by type.
 */
namespace TaldeTec
{
    public class GotoShopEvent
    {
    }
}
