/*
 * Command carrying nothing of its own beyond ViewModelCommand's members.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class GetRecordsCommand : ViewModelCommand
    {
    }
}
