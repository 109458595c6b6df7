/*
 * Base controller for ExploreRoleDialogItem view models, built like the ExploreAR one. CreateEmpty
 * makes a model on this controller's EventAggregator. Initialize runs the base setup and then adds
 * the model to the manager injected as "ExploreRoleDialogItem", and DisposingViewModel removes it
 * again.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class ExploreRoleDialogItemControllerBase : Controller
    {
        [Inject("ExploreRoleDialogItem")]
        public IViewModelManager<ExploreRoleDialogItemViewModel> ExploreRoleDialogItemViewModelManager { get; set; }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Any other model type fails this cast with InvalidCastException.
            InitializeExploreRoleDialogItem((ExploreRoleDialogItemViewModel)viewModel);
        }

        public override ViewModel CreateEmpty()
        {
            return new ExploreRoleDialogItemViewModel(EventAggregator);
        }

        public virtual void InitializeExploreRoleDialogItem(ExploreRoleDialogItemViewModel viewModel)
        {
            ExploreRoleDialogItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            // The base disposal runs first, then the removal undoes the add made in
            // InitializeExploreRoleDialogItem.
            base.DisposingViewModel(viewModel);
            ExploreRoleDialogItemViewModelManager.Remove(viewModel);
        }
    }
}
