/*
 * Keeps an injected manager in step with explore-item view models. Initialize runs the base setup,
 * casts the model and adds it; DisposingViewModel runs the base step and then removes it.
 * ExploreItemViewModels therefore shows the models that were initialized and not yet disposed.
 */
namespace TaldeTec
{
    using uFrame.MVVM;
	using uFrame.MVVM.ViewModels;
	using UniRx;
	using uFrame.IOC;
    using System;
	using System.Collections.Generic;
	public class ExploreItemControllerBase : Controller
	{
	 	private IViewModelManager<ExploreItemViewModel> _ExploreItemViewModelManager;
	 	
		[Inject("ExploreItem")]
        public IViewModelManager<ExploreItemViewModel> ExploreItemViewModelManager
		{
			get { return _ExploreItemViewModelManager; }
			set
			{
			    _ExploreItemViewModelManager = value;
			}
		}
		
		public IEnumerable<ExploreItemViewModel> ExploreItemViewModels
		{
			get { return ExploreItemViewModelManager.ViewModels; }
		}
		
		public override void Setup()
		{
			base.Setup();
		}
		
		public override void Initialize (ViewModel viewModel)
		{
			base.Initialize (viewModel);
			// The hard cast throws InvalidCastException for any other view model type, and
			// base.Initialize has already run by then.
			InitializeExploreItem((ExploreItemViewModel)viewModel);
		}
		
		public virtual ExploreItemViewModel CreateExploreItem()
		{
			// A fresh GUID string serves as the identifier for each instance.
			return (ExploreItemViewModel)Create(Guid.NewGuid().ToString());
		}
		public override ViewModel CreateEmpty ()
		{
			return new ExploreItemViewModel(this.EventAggregator);
		}
		public virtual void InitializeExploreItem(ExploreItemViewModel viewModel)
		{
		    ExploreItemViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel (ViewModel viewModel)
		{
			base.DisposingViewModel (viewModel);
			ExploreItemViewModelManager.Remove(viewModel);
		}
	}
}
