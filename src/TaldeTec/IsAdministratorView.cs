namespace TaldeTec
{
    using UniRx;

    /// <summary>
    /// Shows the QR check only to administrators, asking the server once bound and at each sign-in or out.
    /// </summary>
    public class IsAdministratorView : IsAdministratorViewBase
    {
        public override void IsAdministratorChanged(bool arg1)
        {
            CheckQRCode.SetAdministor(arg1);
        }

        public override void AfterBind()
        {
            base.AfterBind();
            ExecuteGetAdministrator();
            AddBinding(OnEvent<LoginEvent>().Subscribe(_ => ExecuteGetAdministrator()));
            AddBinding(OnEvent<LogoutEvent>().Subscribe(_ => ExecuteGetAdministrator()));
        }
    }
}
