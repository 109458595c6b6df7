/*
 * Controller that tracks every CollectItem view model it initializes. Initialize casts the model
 * and adds it to the injected manager, and disposal removes it, so the manager holds only live
 * models. CreateEmpty builds a blank model on the controller's event aggregator.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class CollectItemControllerBase : Controller
    {
        [Inject("CollectItem")]
        public IViewModelManager<CollectItemViewModel> CollectItemViewModelManager { get; set; }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The explicit cast throws if a view model of another type is passed in.
            InitializeCollectItem((CollectItemViewModel)viewModel);
        }

        public override ViewModel CreateEmpty()
        {
            return new CollectItemViewModel(EventAggregator);
        }

        public virtual void InitializeCollectItem(CollectItemViewModel viewModel)
        {
            CollectItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            CollectItemViewModelManager.Remove(viewModel);
        }
    }
}
