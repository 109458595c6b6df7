/*
 * Payload type of LoginViewModelBase's Login signal; it adds no members.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class LoginCommand : ViewModelCommand
    {
    }
}
