/*
 * A command type with no members beyond those of ViewModelCommand.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class SetPasswordCommand : ViewModelCommand
    {
    }
}
