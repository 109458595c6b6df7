/*
 * Manages route-element view models and their RefrshRoute command. Initialize binds the command to
 * RefrshRouteHandler and adds the model to the injected manager. The handler passes the sender to
 * the empty virtual RefrshRoute, and DisposingViewModel removes the model after the base step.
 */
namespace TaldeTec
{
    using uFrame.MVVM;
	using uFrame.MVVM.ViewModels;
	using UniRx;
	using uFrame.IOC;
    using System;
	using System.Collections.Generic;
	public class RouteElementControllerBase : Controller
	{
	 	private IViewModelManager<RouteElementViewModel> _RouteElementViewModelManager;
	 	
		/// <summary>
		/// Injected under the name "RouteElement". RouteElementViewModels, Initialize and
		/// DisposingViewModel all dereference it, so it must be set before any of them runs.
		/// </summary>
		[Inject("RouteElement")]
        public IViewModelManager<RouteElementViewModel> RouteElementViewModelManager
		{
			get { return _RouteElementViewModelManager; }
			set
			{
			    _RouteElementViewModelManager = value;
			}
		}
		
		public IEnumerable<RouteElementViewModel> RouteElementViewModels
		{
			get { return RouteElementViewModelManager.ViewModels; }
		}
		
		public override void Setup()
		{
			base.Setup();
		}
		
		public override void Initialize (ViewModel viewModel)
		{
			base.Initialize (viewModel);
			InitializeRouteElement((RouteElementViewModel)viewModel);
		}
		
		public virtual RouteElementViewModel CreateRouteElement()
		{
			return (RouteElementViewModel)Create(Guid.NewGuid().ToString());
		}
		public override ViewModel CreateEmpty ()
		{
			return new RouteElementViewModel(this.EventAggregator);
		}
		public virtual void InitializeRouteElement(RouteElementViewModel viewModel)
		{
		    viewModel.RefrshRoute.Action = RefrshRouteHandler;
			RouteElementViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel (ViewModel viewModel)
		{
			base.DisposingViewModel (viewModel);
			RouteElementViewModelManager.Remove(viewModel);
		}
		
		public virtual void RefrshRoute(RouteElementViewModel viewModel)
		{
		}
		
		public virtual void RefrshRouteHandler(RefrshRouteCommand command)
		{
		    // A sender that is not a RouteElementViewModel arrives as null through the as cast, so
		    // an override of RefrshRoute may receive null.
		    RefrshRoute(command.Sender as RouteElementViewModel);
		}
	}
}
