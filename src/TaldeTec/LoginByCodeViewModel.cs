/*
 * Concrete view model; its state, signals and serialization all come from
 * LoginByCodeViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class LoginByCodeViewModel : LoginByCodeViewModelBase
    {
        public LoginByCodeViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
