/*
 * Exposes the owning view's view model, cast to CommentItemViewModel, to subclasses.
 */
using uFrame.MVVM;
using uFrame.MVVM.Views;

namespace TaldeTec
{
	public class CommentUserIconBase : ViewComponent
	{
		public virtual CommentItemViewModel CommentItem
		{
			get { return (CommentItemViewModel) View.ViewModelObject; }
		}
	}
}
