/*
 * A ViewModelCommand type that declares no fields of its own.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class HaveNewMessageCommand : ViewModelCommand
    {
    }
}
