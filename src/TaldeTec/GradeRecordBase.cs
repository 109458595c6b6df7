/*
 * An empty ViewComponent subclass that adds no members of its own.
 */
namespace TaldeTec
{
    using uFrame.MVVM.Views;

    public class GradeRecordBase : ViewComponent
    {
    }
}
