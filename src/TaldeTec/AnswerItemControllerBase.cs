/*
 * Registers each AnswerItemViewModel it initializes with the manager injected as "AnswerItem", and
 * removes it after the base disposal runs. CreateEmpty gives a blank view model sharing this
 * controller's EventAggregator. Initialize's cast makes any other view model type throw
 * InvalidCastException.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class AnswerItemControllerBase : Controller
    {
        [Inject("AnswerItem")]
        public IViewModelManager<AnswerItemViewModel> AnswerItemViewModelManager { get; set; }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeAnswerItem((AnswerItemViewModel)viewModel);
        }

        public override ViewModel CreateEmpty()
        {
            return new AnswerItemViewModel(EventAggregator);
        }

        public virtual void InitializeAnswerItem(AnswerItemViewModel viewModel)
        {
            AnswerItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            AnswerItemViewModelManager.Remove(viewModel);
        }
    }
}
