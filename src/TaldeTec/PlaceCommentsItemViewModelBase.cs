namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class PlaceCommentsItemViewModelBase : ViewModel
    {
        public PlaceCommentsItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
