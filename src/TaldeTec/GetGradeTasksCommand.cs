/*
 * Another empty command; senders set only the inherited Sender on it.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class GetGradeTasksCommand : ViewModelCommand
    {
    }
}
