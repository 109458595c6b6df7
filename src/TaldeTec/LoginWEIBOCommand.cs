/*
 * Command type deriving from ViewModelCommand and adding nothing to it.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class LoginWEIBOCommand : ViewModelCommand
    {
    }
}
