/*
 * Gives subclasses the owning view's view model, cast to ScenicSpotTicketViewModel, on every read.
 */
using uFrame.MVVM;
using uFrame.MVVM.Views;

namespace TaldeTec
{
	public class ShowTextCtrBase : ViewComponent
	{
		public virtual ScenicSpotTicketViewModel ScenicSpotTicket
		{
			get { return (ScenicSpotTicketViewModel) View.ViewModelObject; }
		}
	}
}
