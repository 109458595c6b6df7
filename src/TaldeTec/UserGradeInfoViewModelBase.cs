namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class UserGradeInfoViewModelBase : ViewModel
    {
        public UserGradeInfoViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
