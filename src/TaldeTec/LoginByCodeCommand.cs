/*
 * Payload type of the LoginByCode signal; it adds no members to ViewModelCommand.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class LoginByCodeCommand : ViewModelCommand
    {
    }
}
