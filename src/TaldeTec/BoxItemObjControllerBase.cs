/*
 * Controller that tracks every BoxItemObj view model it initializes. Initialize casts the model
 * and adds it to the injected manager, and disposal removes it, so the manager lists only live
 * models. CreateEmpty builds a blank model on the controller's event aggregator.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class BoxItemObjControllerBase : Controller
    {
        [Inject("BoxItemObj")]
        public IViewModelManager<BoxItemObjViewModel> BoxItemObjViewModelManager { get; set; }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The explicit cast throws if a view model of another type is passed in.
            InitializeBoxItemObj((BoxItemObjViewModel)viewModel);
        }

        public override ViewModel CreateEmpty()
        {
            return new BoxItemObjViewModel(EventAggregator);
        }

        public virtual void InitializeBoxItemObj(BoxItemObjViewModel viewModel)
        {
            BoxItemObjViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            BoxItemObjViewModelManager.Remove(viewModel);
        }
    }
}
