/*
 * Argument-free command; like the others, only the inherited Sender travels with it.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class GetCodeCommand : ViewModelCommand
    {
    }
}
