/*
 * Command with no fields of its own beyond those of ViewModelCommand.
 */
namespace TaldeTec
{
    using uFrame.MVVM.ViewModels;

    public class ChangePersonalInfoCommand : ViewModelCommand
    {
    }
}
