/*
 * Carries a single Logout signal and no properties. Bind creates the signal, and FillCommands
 * lists it with a void parameter type. There are no Read or Write overrides here, so serialization
 * is left to ViewModel.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class LogoutViewModelBase : ViewModel
    {
        private Signal<LogoutCommand> _Logout;

        public LogoutViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual Signal<LogoutCommand> Logout { get => _Logout; set => _Logout = value; }

        public override void Bind()
        {
            base.Bind();
            Logout = new Signal<LogoutCommand>(this);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("Logout", Logout) { ParameterType = typeof(void) });
        }
    }
}
