/*
 * Holds explore-list view models in a manager the container resolves under "ExploreList".
 * CreateEmpty builds a bare instance wired to this controller's EventAggregator, Initialize
 * registers models with the manager, and DisposingViewModel unregisters them.
 */
namespace TaldeTec
{
    using uFrame.MVVM;
	using uFrame.MVVM.ViewModels;
	using UniRx;
	using uFrame.IOC;
    using System;
	using System.Collections.Generic;
	public class ExploreListControllerBase : Controller
	{
	 	private IViewModelManager<ExploreListViewModel> _ExploreListViewModelManager;
	 	
		[Inject("ExploreList")]
        public IViewModelManager<ExploreListViewModel> ExploreListViewModelManager
		{
			get { return _ExploreListViewModelManager; }
			set
			{
			    _ExploreListViewModelManager = value;
			}
		}
		
		public IEnumerable<ExploreListViewModel> ExploreListViewModels
		{
			// Reads through to the manager on each access, so it throws NullReferenceException
			// before injection.
			get { return ExploreListViewModelManager.ViewModels; }
		}
		
		public override void Setup()
		{
			base.Setup();
		}
		
		public override void Initialize (ViewModel viewModel)
		{
			base.Initialize (viewModel);
			InitializeExploreList((ExploreListViewModel)viewModel);
		}
		
		public virtual ExploreListViewModel CreateExploreList()
		{
			return (ExploreListViewModel)Create(Guid.NewGuid().ToString());
		}
		public override ViewModel CreateEmpty ()
		{
			return new ExploreListViewModel(this.EventAggregator);
		}
		public virtual void InitializeExploreList(ExploreListViewModel viewModel)
		{
		    ExploreListViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel (ViewModel viewModel)
		{
			base.DisposingViewModel (viewModel);
			// Removal comes after the base disposal step, so the model stays listed while that
			// step runs.
			ExploreListViewModelManager.Remove(viewModel);
		}
	}
}
