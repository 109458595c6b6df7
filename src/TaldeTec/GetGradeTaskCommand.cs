/*
 * Command with no fields beyond those ViewModelCommand already supplies.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class GetGradeTaskCommand : ViewModelCommand
    {
    }
}
