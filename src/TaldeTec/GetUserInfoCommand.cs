/*
 * Command type with no members of its own, just the base ones.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class GetUserInfoCommand : ViewModelCommand
    {
    }
}
