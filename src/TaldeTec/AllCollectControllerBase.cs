/*
 * Ties each AllCollectViewModel this controller initializes to the manager injected under
 * "AllCollect", and drops it from there on disposal. CreateEmpty builds a blank view model on the
 * controller's own EventAggregator. Initialize casts, so any other view model type throws
 * InvalidCastException.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class AllCollectControllerBase : Controller
    {
        [Inject("AllCollect")]
        public IViewModelManager<AllCollectViewModel> AllCollectViewModelManager { get; set; }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeAllCollect((AllCollectViewModel)viewModel);
        }

        public override ViewModel CreateEmpty()
        {
            return new AllCollectViewModel(EventAggregator);
        }

        public virtual void InitializeAllCollect(AllCollectViewModel viewModel)
        {
            AllCollectViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            AllCollectViewModelManager.Remove(viewModel);
        }
    }
}
