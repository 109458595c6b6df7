/*
 * Member-free message class; an instance carries nothing but its type.
 */
namespace TaldeTec
{
    public class FirstInAppEvent
    {
    }
}
