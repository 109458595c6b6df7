/*
 * Holds two bindable strings, Username and Code, and two signals, GetCode and LoginByCode. Bind
 * creates the wrappers and signals, after which the string accessors read and write through them.
 * Read and Write move only the two strings through an ISerializerStream under the keys "Username"
 * and "Code"; the signals carry no stored state. FillCommands lists both signals with a void
 * parameter type, and FillProperties lists the two string wrappers.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class LoginByCodeViewModelBase : ViewModel
    {
        /// <summary>
        /// Both wrappers are null until Bind assigns them, and the Username and Code accessors
        /// below dereference them.
        /// </summary>
        private P<string> _UsernameProperty;
        private P<string> _CodeProperty;
        private Signal<GetCodeCommand> _GetCode;
        private Signal<LoginByCodeCommand> _LoginByCode;

        public LoginByCodeViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<string> UsernameProperty { get => _UsernameProperty; set => _UsernameProperty = value; }
        public virtual string Username { get => UsernameProperty.Value; set => UsernameProperty.Value = value; }
        public virtual P<string> CodeProperty { get => _CodeProperty; set => _CodeProperty = value; }
        public virtual string Code { get => CodeProperty.Value; set => CodeProperty.Value = value; }
        public virtual Signal<GetCodeCommand> GetCode { get => _GetCode; set => _GetCode = value; }
        public virtual Signal<LoginByCodeCommand> LoginByCode { get => _LoginByCode; set => _LoginByCode = value; }

        public override void Bind()
        {
            base.Bind();
            // The signals are set through the virtual setters, while the string wrappers go
            // directly into their fields. The names given to the wrappers match the keys that Read
            // and Write use.
            GetCode = new Signal<GetCodeCommand>(this);
            LoginByCode = new Signal<LoginByCodeCommand>(this);
            _UsernameProperty = new P<string>(this, "Username");
            _CodeProperty = new P<string>(this, "Code");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Read uses the same keys and order as Write; a new property has to be added to both.
            Username = stream.DeserializeString("Username");
            Code = stream.DeserializeString("Code");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Username", Username);
            stream.SerializeString("Code", Code);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Both commands are declared with a void parameter type.
            list.Add(new ViewModelCommandInfo("GetCode", GetCode) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("LoginByCode", LoginByCode) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_UsernameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CodeProperty, false, false, false, false));
        }
    }
}
