/*
 * A command type that adds no members to ViewModelCommand.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class ShareWXFriendCommand : ViewModelCommand
    {
    }
}
