/*
 * Empty view component base that adds no members of its own.
 */
namespace TaldeTec
{
    using uFrame.MVVM.Views;

    public class AwardItemBase : ViewComponent
    {
    }
}
