/*
 * A view model with no properties or commands beyond those of ViewModel.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class IntoPlaceGradeViewModelBase : ViewModel
    {
        public IntoPlaceGradeViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
