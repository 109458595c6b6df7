/*
 * Manages recommend-place view models and routes their GotoMainGui command. Initialize binds the
 * command's Action to GotoMainGuiHandler and registers the model with the injected manager. The
 * handler passes the command's sender to GotoMainGui, and DisposingViewModel unregisters the
 * model.
 */
namespace TaldeTec
{
    using uFrame.MVVM;
	using uFrame.MVVM.ViewModels;
	using UniRx;
	using uFrame.IOC;
    using System;
	using System.Collections.Generic;
	public class RecommendPlaceControllerBase : Controller
	{
	 	private IViewModelManager<RecommendPlaceViewModel> _RecommendPlaceViewModelManager;
	 	
		[Inject("RecommendPlace")]
        public IViewModelManager<RecommendPlaceViewModel> RecommendPlaceViewModelManager
		{
			get { return _RecommendPlaceViewModelManager; }
			set
			{
			    _RecommendPlaceViewModelManager = value;
			}
		}
		
		public IEnumerable<RecommendPlaceViewModel> RecommendPlaceViewModels
		{
			get { return RecommendPlaceViewModelManager.ViewModels; }
		}
		
		public override void Setup()
		{
			base.Setup();
		}
		
		public override void Initialize (ViewModel viewModel)
		{
			base.Initialize (viewModel);
			InitializeRecommendPlace((RecommendPlaceViewModel)viewModel);
		}
		
		public virtual RecommendPlaceViewModel CreateRecommendPlace()
		{
			return (RecommendPlaceViewModel)Create(Guid.NewGuid().ToString());
		}
		public override ViewModel CreateEmpty ()
		{
			return new RecommendPlaceViewModel(this.EventAggregator);
		}
		public virtual void InitializeRecommendPlace(RecommendPlaceViewModel viewModel)
		{
		    // The command is bound before registration, so a model listed in the manager already
		    // has its handler set.
		    viewModel.GotoMainGui.Action = GotoMainGuiHandler;
			RecommendPlaceViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel (ViewModel viewModel)
		{
			base.DisposingViewModel (viewModel);
			RecommendPlaceViewModelManager.Remove(viewModel);
		}
		
		/// <summary>
		/// Empty in this class. The handler reaches it only through this virtual call, so a
		/// subclass override changes what the command does.
		/// </summary>
		public virtual void GotoMainGui(RecommendPlaceViewModel viewModel)
		{
		}
		
		public virtual void GotoMainGuiHandler(GotoMainGuiCommand command)
		{
		    // A sender that is not a RecommendPlaceViewModel becomes null through the as cast
		    // rather than throwing.
		    GotoMainGui(command.Sender as RecommendPlaceViewModel);
		}
	}
}
