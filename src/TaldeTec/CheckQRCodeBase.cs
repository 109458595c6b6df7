/*
 * View component that hands a CheckQRCodeCommand to its view's IsAdministrator view model, first
 * setting that model as the command's sender. The cast in IsAdministrator throws if the view holds
 * another model type.
 */
namespace TaldeTec
{
    using uFrame.MVVM.Views;

    public class CheckQRCodeBase : ViewComponent
    {
        public virtual IsAdministratorViewModel IsAdministrator
        {
            get { return (IsAdministratorViewModel)View.ViewModelObject; }
        }

        public virtual void ExecuteCheckQRCode(CheckQRCodeCommand command)
        {
            command.Sender = IsAdministrator;
            IsAdministrator.CheckQRCode.OnNext(command);
        }
    }
}
