/*
 * Base controller for ExploreAR view models. CreateEmpty builds a model on this controller's event
 * aggregator. Initialize adds the model to the manager injected under "ExploreAR" after the base
 * setup, and DisposingViewModel removes it, keeping the manager's list in step with the models'
 * lives.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class ExploreARControllerBase : Controller
    {
        [Inject("ExploreAR")]
        public IViewModelManager<ExploreARViewModel> ExploreARViewModelManager { get; set; }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A model of any other type fails this cast with InvalidCastException.
            InitializeExploreAR((ExploreARViewModel)viewModel);
        }

        public override ViewModel CreateEmpty()
        {
            return new ExploreARViewModel(EventAggregator);
        }

        public virtual void InitializeExploreAR(ExploreARViewModel viewModel)
        {
            ExploreARViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ExploreARViewModelManager.Remove(viewModel);
        }
    }
}
