namespace TaldeTec
{
    using uFrame.MVVM.Views;

    /// <summary>
    /// View component with no members of its own.
    /// </summary>
    public class AwardDetailIconBase : ViewComponent
    {
    }
}
