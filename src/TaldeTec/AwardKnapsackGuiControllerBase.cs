/*
 * Controller that tracks every AwardKnapsackGui view model it sets up. Initialize casts the model
 * and adds it to the injected manager, and disposal removes it again, so the manager holds only
 * live models. CreateEmpty builds a blank model on the controller's event aggregator.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class AwardKnapsackGuiControllerBase : Controller
    {
        [Inject("AwardKnapsackGui")]
        public IViewModelManager<AwardKnapsackGuiViewModel> AwardKnapsackGuiViewModelManager { get; set; }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The explicit cast throws if a view model of any other type is passed in.
            InitializeAwardKnapsackGui((AwardKnapsackGuiViewModel)viewModel);
        }

        public override ViewModel CreateEmpty()
        {
            return new AwardKnapsackGuiViewModel(EventAggregator);
        }

        public virtual void InitializeAwardKnapsackGui(AwardKnapsackGuiViewModel viewModel)
        {
            AwardKnapsackGuiViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            AwardKnapsackGuiViewModelManager.Remove(viewModel);
        }
    }
}
