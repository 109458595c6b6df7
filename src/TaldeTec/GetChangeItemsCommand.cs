/*
 * Empty command type; any data it carries comes from ViewModelCommand.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class GetChangeItemsCommand : ViewModelCommand
    {
    }
}
