/*
 * Command type with no members beyond its ViewModelCommand base.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class LoginWXCommand : ViewModelCommand
    {
    }
}
