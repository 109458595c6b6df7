/*
 * Creates empty TapViewModel instances and keeps each initialized one in the injected Tap manager
 * until it is disposed. Through that manager, TapController reaches every tape view model that is
 * still live.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class TapControllerBase : Controller
    {
        [Inject("Tap")]
        public IViewModelManager<TapViewModel> TapViewModelManager { get; set; }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // This is a direct cast, so a model of any other type throws here.
            InitializeTap((TapViewModel)viewModel);
        }

        public override ViewModel CreateEmpty()
        {
            return new TapViewModel(EventAggregator);
        }

        public virtual void InitializeTap(TapViewModel viewModel)
        {
            TapViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            TapViewModelManager.Remove(viewModel);
        }
    }
}
