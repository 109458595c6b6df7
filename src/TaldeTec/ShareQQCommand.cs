using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// Adds no members; its type alone selects ShareQQHandler.
    /// </summary>
    public class ShareQQCommand : ViewModelCommand
    {
    }
}
