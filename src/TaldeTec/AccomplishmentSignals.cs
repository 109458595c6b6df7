namespace TaldeTec
{
	using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
 
	public partial class ClickAccomplishmentCommand : ViewModelCommand
    {
    }


	public partial class GetAccomplishmentsCommand : ViewModelCommand
    {
    }
}
