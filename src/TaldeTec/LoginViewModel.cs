/*
 * Concrete view model; its state and the Login signal come from LoginViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class LoginViewModel : LoginViewModelBase
    {
        public LoginViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
