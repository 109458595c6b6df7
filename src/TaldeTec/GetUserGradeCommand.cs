/*
 * Parameterless command whose only data is the inherited Sender.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class GetUserGradeCommand : ViewModelCommand
    {
    }
}
