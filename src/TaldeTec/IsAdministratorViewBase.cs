/*
 * Binds a view to IsAdministratorViewModel and forwards its administrator flag and commands. Bind
 * sends each flag change to the IsAdministratorChanged hook. The Execute methods push commands
 * onto the view model's signals with the view model as Sender.
 */
namespace TaldeTec
{
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Views;
    using UnityEngine;

    /// <summary>
    /// Base view for the administrator's part of a screen; CheckQRCode is its button, a child.
    /// </summary>
    public class IsAdministratorViewBase : ViewBase
    {
        [SerializeField]
        private CheckQRCode _CheckQRCode;

        [HideInInspector]
        public bool _BindIsAdministrator = true;

        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }

        public override System.Type ViewModelType
        {
            get { return typeof(IsAdministratorViewModel); }
        }

        public IsAdministratorViewModel IsAdministrator
        {
            get { return (IsAdministratorViewModel)ViewModelObject; }
        }

        public virtual CheckQRCode CheckQRCode
        {
            // The ?? keeps a reference set in the inspector. Otherwise the first read searches the
            // children, including inactive ones, and caches the match in the serialized field.
            get { return _CheckQRCode ?? (_CheckQRCode = GetComponentInChildren<CheckQRCode>(true)); }
        }

        public override void Bind()
        {
            base.Bind();
            // Clearing this flag skips the binding, so IsAdministratorChanged is then never called
            // from here.
            if (_BindIsAdministrator)
            {
                this.BindProperty(IsAdministrator.IsAdministratorProperty, IsAdministratorChanged);
            }
        }

        public virtual void IsAdministratorChanged(bool arg1)
        {
        }

        public virtual void ExecuteGetAdministrator()
        {
            IsAdministrator.GetAdministrator.OnNext(new GetAdministratorCommand { Sender = IsAdministrator });
        }

        public virtual void ExecuteCheckQRCode(CheckQRCodeCommand command)
        {
            // Any Sender the caller set is overwritten, so the command always reaches its handler
            // from this view's view model.
            command.Sender = IsAdministrator;
            IsAdministrator.CheckQRCode.OnNext(command);
        }
    }
}
