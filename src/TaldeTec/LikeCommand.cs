/*
 * Command type with no members beyond those ViewModelCommand already provides.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class LikeCommand : ViewModelCommand
    {
    }
}
