namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class ServeItemViewModelBase : ViewModel
    {
        public ServeItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
