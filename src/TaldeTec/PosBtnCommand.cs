/*
 * An empty view-model command type that adds no members of its own.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class PosBtnCommand : ViewModelCommand
    {
    }
}
