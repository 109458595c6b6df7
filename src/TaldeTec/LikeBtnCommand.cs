/*
 * Command type deriving from ViewModelCommand and adding no members of its own.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class LikeBtnCommand : ViewModelCommand
    {
    }
}
