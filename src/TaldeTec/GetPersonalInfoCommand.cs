/*
 * EditPersonalInfoView sends this with Sender set to its PersonalInfoViewModel.
 */
namespace TaldeTec
{
    using uFrame.MVVM.ViewModels;

    public class GetPersonalInfoCommand : ViewModelCommand
    {
    }
}
