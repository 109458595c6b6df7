/*
 * Parameterless command; an instance carries only the Sender from ViewModelCommand.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class GetAtlasCommand : ViewModelCommand
    {
    }
}
