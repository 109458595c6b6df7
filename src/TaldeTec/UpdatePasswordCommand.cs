/*
 * Empty ViewModelCommand subclass, carrying nothing beyond what ViewModelCommand already holds.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class UpdatePasswordCommand : ViewModelCommand
    {
    }
}
