/*
 * Command with no fields of its own beyond those of ViewModelCommand.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class ClickSignCommand : ViewModelCommand
    {
    }
}
