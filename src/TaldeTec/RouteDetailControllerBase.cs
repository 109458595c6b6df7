/*
 * Manages route-detail view models and their seven commands. Initialize binds Refresh,
 * ReadAllIntro, Share, ChooseRoute, SetLove, Send and AddCommentToPool to their handlers and
 * registers the model with the injected manager. Each handler casts the command's sender back to
 * RouteDetailViewModel and calls the matching virtual method, which is empty in this class.
 * DisposingViewModel runs the base step before unregistering the model.
 */
namespace TaldeTec
{
    using uFrame.MVVM;
	using uFrame.MVVM.ViewModels;
	using UniRx;
	using uFrame.IOC;
    using System;
	using System.Collections.Generic;
	public class RouteDetailControllerBase : Controller
	{
	 	private IViewModelManager<RouteDetailViewModel> _RouteDetailViewModelManager;
	 	
		[Inject("RouteDetail")]
        public IViewModelManager<RouteDetailViewModel> RouteDetailViewModelManager
		{
			get { return _RouteDetailViewModelManager; }
			set
			{
			    _RouteDetailViewModelManager = value;
			}
		}
		
		public IEnumerable<RouteDetailViewModel> RouteDetailViewModels
		{
			get { return RouteDetailViewModelManager.ViewModels; }
		}
		
		public override void Setup()
		{
			base.Setup();
		}
		
		public override void Initialize (ViewModel viewModel)
		{
			base.Initialize (viewModel);
			// Throws InvalidCastException for a model of another type, and base.Initialize has
			// already run by then.
			InitializeRouteDetail((RouteDetailViewModel)viewModel);
		}
		
		public virtual RouteDetailViewModel CreateRouteDetail()
		{
			return (RouteDetailViewModel)Create(Guid.NewGuid().ToString());
		}
		public override ViewModel CreateEmpty ()
		{
			return new RouteDetailViewModel(this.EventAggregator);
		}
		public virtual void InitializeRouteDetail(RouteDetailViewModel viewModel)
		{
		    // All seven bindings happen before the model joins the manager, so a listed model has
		    // every command wired.
		    viewModel.Refresh.Action = RefreshHandler;
			viewModel.ReadAllIntro.Action = ReadAllIntroHandler;
			viewModel.Share.Action = ShareHandler;
			viewModel.ChooseRoute.Action = ChooseRouteHandler;
			viewModel.SetLove.Action = SetLoveHandler;
			viewModel.Send.Action = SendHandler;
			viewModel.AddCommentToPool.Action = AddCommentToPoolHandler;
			RouteDetailViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel (ViewModel viewModel)
		{
			base.DisposingViewModel (viewModel);
			// Removing after base.DisposingViewModel keeps the model in RouteDetailViewModels
			// during that step.
			RouteDetailViewModelManager.Remove(viewModel);
		}
		
		/// <summary>
		/// Every command method below is empty, so a command does nothing until a subclass
		/// overrides its method.
		/// </summary>
		public virtual void Refresh(RouteDetailViewModel viewModel)
		{
		}
		
		public virtual void ReadAllIntro(RouteDetailViewModel viewModel)
		{
		}
		
		public virtual void Share(RouteDetailViewModel viewModel)
		{
		}
		
		public virtual void ChooseRoute(RouteDetailViewModel viewModel)
		{
		}
		
		public virtual void SetLove(RouteDetailViewModel viewModel)
		{
		}
		
		public virtual void Send(RouteDetailViewModel viewModel)
		{
		}
		
		public virtual void AddCommentToPool(RouteDetailViewModel viewModel)
		{
		}
		
		/// <summary>
		/// Sender goes through an as cast, so a sender of the wrong type reaches Refresh as null;
		/// the other handlers below do the same.
		/// </summary>
		public virtual void RefreshHandler(RefreshCommand command)
		{
		    Refresh(command.Sender as RouteDetailViewModel);
		}
		
		public virtual void ReadAllIntroHandler(ReadAllIntroCommand command)
		{
		    ReadAllIntro(command.Sender as RouteDetailViewModel);
		}
		
		public virtual void ShareHandler(ShareCommand command)
		{
		    Share(command.Sender as RouteDetailViewModel);
		}
		
		public virtual void ChooseRouteHandler(ChooseRouteCommand command)
		{
		    ChooseRoute(command.Sender as RouteDetailViewModel);
		}
		
		public virtual void SetLoveHandler(SetLoveCommand command)
		{
		    SetLove(command.Sender as RouteDetailViewModel);
		}
		
		public virtual void SendHandler(SendCommand command)
		{
		    Send(command.Sender as RouteDetailViewModel);
		}
		
		public virtual void AddCommentToPoolHandler(AddCommentToPoolCommand command)
		{
		    AddCommentToPool(command.Sender as RouteDetailViewModel);
		}
	}
}
