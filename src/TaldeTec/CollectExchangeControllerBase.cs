/*
 * Controller that tracks every CollectExchange view model it initializes. Initialize casts the
 * model and adds it to the injected manager, and disposal removes it. A subclass that overrides
 * InitializeCollectExchange and calls the base keeps that registration, which lets it walk the
 * manager's live models.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class CollectExchangeControllerBase : Controller
    {
        [Inject("CollectExchange")]
        public IViewModelManager<CollectExchangeViewModel> CollectExchangeViewModelManager { get; set; }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The explicit cast throws if a view model of another type is passed in.
            InitializeCollectExchange((CollectExchangeViewModel)viewModel);
        }

        public override ViewModel CreateEmpty()
        {
            return new CollectExchangeViewModel(EventAggregator);
        }

        public virtual void InitializeCollectExchange(CollectExchangeViewModel viewModel)
        {
            CollectExchangeViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            CollectExchangeViewModelManager.Remove(viewModel);
        }
    }
}
