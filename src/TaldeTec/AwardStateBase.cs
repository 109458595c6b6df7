/*
 * Empty view component base with no members of its own.
 */
namespace TaldeTec
{
    using uFrame.MVVM.Views;

    public class AwardStateBase : ViewComponent
    {
    }
}
