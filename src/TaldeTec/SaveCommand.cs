/*
 * Empty view-model command type; it adds nothing to ViewModelCommand.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class SaveCommand : ViewModelCommand
    {
    }
}
