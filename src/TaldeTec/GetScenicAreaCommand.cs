/*
 * Empty ViewModelCommand subclass; the type alone tells the handler what is asked.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class GetScenicAreaCommand : ViewModelCommand
    {
    }
}
