/*
 * Handles the set-password command by sending the view model's Password1 to UserService. Once the
 * call returns, it publishes a SetPasswordEvent carrying the success flag.
 */
namespace TaldeTec
{
	using uFrame.IOC;
	using uFrame.MVVM;
	using uFrame.MVVM.Views;
	using uFrame.Logging;
	using uFrame.Kernel;
	using uFrame.MVVM.Commands;
	using uFrame.MVVM.Events;
	using uFrame.MVVM.Services;
	using UniRx;
	public class SetPasswordController : SetPasswordControllerBase
    {
        #region Injected Properties

        /// <summary>
        /// Injected Type: UserService
        /// </summary>
        [Inject]
        public UserService UserService;

        #endregion

        public override void InitializeSetPassword(SetPasswordViewModel viewModel)
        {
            base.InitializeSetPassword(viewModel);
        }

        public override void SetPassword(SetPasswordViewModel viewModel)
        {
            base.SetPassword(viewModel);
            SetPasswordImpl(viewModel.Password1);
        }

        /// <summary>
        /// Because this is async void, SetPassword returns before the service call finishes, and
        /// the result reaches listeners only through the published event, not through a return
        /// value.
        /// </summary>
        private async void SetPasswordImpl(string password)
        {
            var isSuccess = await UserService.SetUserPassword(password);
            
            this.Publish(new SetPasswordEvent(isSuccess));

        }
    }
}
