/*
 * Command type deriving from ViewModelCommand with no members of its own.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class LoginQQCommand : ViewModelCommand
    {
    }
}
