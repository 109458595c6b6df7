/*
 * Manages route-comment view models and their two commands. Initialize points AddNewComments and
 * AddComment at their handlers and registers the model with the injected manager. Each handler
 * forwards the command's sender to a matching virtual method, and DisposingViewModel unregisters
 * the model after the base step.
 */
namespace TaldeTec
{
    using uFrame.MVVM;
	using uFrame.MVVM.ViewModels;
	using UniRx;
	using uFrame.IOC;
    using System;
	using System.Collections.Generic;
	public class RouteCommentControllerBase : Controller
	{
	 	private IViewModelManager<RouteCommentViewModel> _RouteCommentViewModelManager;
	 	
		[Inject("RouteComment")]
        public IViewModelManager<RouteCommentViewModel> RouteCommentViewModelManager
		{
			get { return _RouteCommentViewModelManager; }
			set
			{
			    _RouteCommentViewModelManager = value;
			}
		}
		
		public IEnumerable<RouteCommentViewModel> RouteCommentViewModels
		{
			get { return RouteCommentViewModelManager.ViewModels; }
		}
		
		public override void Setup()
		{
			base.Setup();
		}
		
		public override void Initialize (ViewModel viewModel)
		{
			base.Initialize (viewModel);
			InitializeRouteComment((RouteCommentViewModel)viewModel);
		}
		
		public virtual RouteCommentViewModel CreateRouteComment()
		{
			return (RouteCommentViewModel)Create(Guid.NewGuid().ToString());
		}
		public override ViewModel CreateEmpty ()
		{
			return new RouteCommentViewModel(this.EventAggregator);
		}
		public virtual void InitializeRouteComment(RouteCommentViewModel viewModel)
		{
		    // These assignments replace any Action already set on the two commands, so both end up
		    // calling this controller's handlers.
		    viewModel.AddNewComments.Action = AddNewCommentsHandler;
			viewModel.AddComment.Action = AddCommentHandler;
			RouteCommentViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel (ViewModel viewModel)
		{
			base.DisposingViewModel (viewModel);
			RouteCommentViewModelManager.Remove(viewModel);
		}
		
		/// <summary>
		/// Both command methods are empty here, so the commands do nothing unless a subclass
		/// overrides them.
		/// </summary>
		public virtual void AddNewComments(RouteCommentViewModel viewModel)
		{
		}
		
		public virtual void AddComment(RouteCommentViewModel viewModel)
		{
		}
		
		public virtual void AddNewCommentsHandler(AddNewCommentsCommand command)
		{
		    // The as cast hands null to AddNewComments when the sender is some other type;
		    // AddCommentHandler below does the same.
		    AddNewComments(command.Sender as RouteCommentViewModel);
		}
		
		public virtual void AddCommentHandler(AddCommentCommand command)
		{
		    AddComment(command.Sender as RouteCommentViewModel);
		}
	}
}
