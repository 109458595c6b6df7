/*
 * A view model that holds one observable flag, IsAdministrator, and two commands: GetAdministrator
 * with no argument and CheckQRCode with a string argument. Bind creates the signals and the flag's
 * wrapper. Read and Write move the flag through a serializer stream under the key
 * "IsAdministrator", and FillProperties lists the wrapper.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class IsAdministratorViewModelBase : ViewModel
    {
        private P<bool> _IsAdministratorProperty;
        private Signal<GetAdministratorCommand> _GetAdministrator;
        private Signal<CheckQRCodeCommand> _CheckQRCode;

        public IsAdministratorViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<bool> IsAdministratorProperty { get => _IsAdministratorProperty; set => _IsAdministratorProperty = value; }
        /// <summary>
        /// This forwards to the wrapper's Value, so it throws if IsAdministratorProperty is still
        /// null before Bind.
        /// </summary>
        public virtual bool IsAdministrator { get => IsAdministratorProperty.Value; set => IsAdministratorProperty.Value = value; }
        public virtual Signal<GetAdministratorCommand> GetAdministrator { get => _GetAdministrator; set => _GetAdministrator = value; }
        public virtual Signal<CheckQRCodeCommand> CheckQRCode { get => _CheckQRCode; set => _CheckQRCode = value; }

        public override void Bind()
        {
            base.Bind();
            GetAdministrator = new Signal<GetAdministratorCommand>(this);
            CheckQRCode = new Signal<CheckQRCodeCommand>(this);
            _IsAdministratorProperty = new P<bool>(this, "IsAdministrator");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Read goes through the IsAdministrator property, so the view model must be bound
            // before it is read from a stream.
            IsAdministrator = stream.DeserializeBool("IsAdministrator");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // This uses the same key as Read, so a written value reads back into the same flag.
            stream.SerializeBool("IsAdministrator", IsAdministrator);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetAdministrator", GetAdministrator) { ParameterType = typeof(void) });
            // This is the only command here listed with a parameter type, and that type is string.
            list.Add(new ViewModelCommandInfo("CheckQRCode", CheckQRCode) { ParameterType = typeof(string) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Listed after Bind, this registers the created wrapper with all four boolean
            // arguments false.
            list.Add(new ViewModelPropertyInfo(_IsAdministratorProperty, false, false, false, false));
        }
    }
}
