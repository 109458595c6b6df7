/*
 * Holds two bindable strings, Username and Password, and one Login signal. Bind creates the signal
 * and both wrappers, and the plain string accessors dereference those wrappers, so they fail until
 * Bind has run. Read and Write move the two strings through an ISerializerStream under keys equal
 * to their names. FillCommands lists Login with a void parameter type, and FillProperties lists
 * both wrappers with all flags false.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class LoginViewModelBase : ViewModel
    {
        private P<string> _UsernameProperty;
        private P<string> _PasswordProperty;
        private Signal<LoginCommand> _Login;

        public LoginViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<string> UsernameProperty { get => _UsernameProperty; set => _UsernameProperty = value; }
        public virtual string Username { get => UsernameProperty.Value; set => UsernameProperty.Value = value; }
        public virtual P<string> PasswordProperty { get => _PasswordProperty; set => _PasswordProperty = value; }
        public virtual string Password { get => PasswordProperty.Value; set => PasswordProperty.Value = value; }
        public virtual Signal<LoginCommand> Login { get => _Login; set => _Login = value; }

        public override void Bind()
        {
            base.Bind();
            // Login goes through its virtual setter, while the wrappers are written straight into
            // their fields.
            Login = new Signal<LoginCommand>(this);
            _UsernameProperty = new P<string>(this, "Username");
            _PasswordProperty = new P<string>(this, "Password");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Password is read and written like any other string value, under the "Password" key,
            // in the same order as Write.
            Username = stream.DeserializeString("Username");
            Password = stream.DeserializeString("Password");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Username", Username);
            stream.SerializeString("Password", Password);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("Login", Login) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_UsernameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PasswordProperty, false, false, false, false));
        }
    }
}
