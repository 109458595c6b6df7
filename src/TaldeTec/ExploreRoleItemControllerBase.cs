/*
 * Base controller for ExploreRoleItem view models, which ExploreRoleView displays. A new model
 * gets this controller's EventAggregator. It enters the manager injected as "ExploreRoleItem" on
 * Initialize and leaves it on disposal.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class ExploreRoleItemControllerBase : Controller
    {
        [Inject("ExploreRoleItem")]
        public IViewModelManager<ExploreRoleItemViewModel> ExploreRoleItemViewModelManager { get; set; }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Casts unconditionally, so only ExploreRoleItemViewModel instances may reach here.
            InitializeExploreRoleItem((ExploreRoleItemViewModel)viewModel);
        }

        public override ViewModel CreateEmpty()
        {
            return new ExploreRoleItemViewModel(EventAggregator);
        }

        public virtual void InitializeExploreRoleItem(ExploreRoleItemViewModel viewModel)
        {
            ExploreRoleItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            // The base runs first; the removal mirrors the add in InitializeExploreRoleItem.
            base.DisposingViewModel(viewModel);
            ExploreRoleItemViewModelManager.Remove(viewModel);
        }
    }
}
