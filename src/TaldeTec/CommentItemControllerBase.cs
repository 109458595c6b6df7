/*
 * Keeps an injected manager in step with the comment-item view models this controller handles.
 * Initialize adds each one to the manager, and DisposingViewModel removes it after the base
 * disposal step, so CommentItemViewModels reads the manager's current set.
 */
namespace TaldeTec
{
    using uFrame.MVVM;
	using uFrame.MVVM.ViewModels;
	using UniRx;
	using uFrame.IOC;
    using System;
	using System.Collections.Generic;
	public class CommentItemControllerBase : Controller
	{
	 	private IViewModelManager<CommentItemViewModel> _CommentItemViewModelManager;
	 	
		/// <summary>
		/// Resolved by the container under the name "CommentItem". While it is null, Initialize,
		/// DisposingViewModel and CommentItemViewModels throw NullReferenceException.
		/// </summary>
		[Inject("CommentItem")]
        public IViewModelManager<CommentItemViewModel> CommentItemViewModelManager
		{
			get { return _CommentItemViewModelManager; }
			set
			{
			    _CommentItemViewModelManager = value;
			}
		}
		
		public IEnumerable<CommentItemViewModel> CommentItemViewModels
		{
			get { return CommentItemViewModelManager.ViewModels; }
		}
		
		public override void Setup()
		{
			base.Setup();
		}
		
		public override void Initialize (ViewModel viewModel)
		{
			base.Initialize (viewModel);
			InitializeCommentItem((CommentItemViewModel)viewModel);
		}
		
		public virtual CommentItemViewModel CreateCommentItem()
		{
			// Each call passes a new GUID string as the identifier, so no two creations share one.
			return (CommentItemViewModel)Create(Guid.NewGuid().ToString());
		}
		public override ViewModel CreateEmpty ()
		{
			return new CommentItemViewModel(this.EventAggregator);
		}
		public virtual void InitializeCommentItem(CommentItemViewModel viewModel)
		{
		    CommentItemViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel (ViewModel viewModel)
		{
			base.DisposingViewModel (viewModel);
			CommentItemViewModelManager.Remove(viewModel);
		}
	}
}
