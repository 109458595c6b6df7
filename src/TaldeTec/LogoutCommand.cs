/*
 * Payload type of LogoutViewModelBase's Logout signal; it adds no members.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class LogoutCommand : ViewModelCommand
    {
    }
}
