/*
 * Empty command; a sender fills in only the inherited Sender.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class GetUserSignCommand : ViewModelCommand
    {
    }
}
