namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class IsAdministratorViewModelBase : ViewModel
    {
        private Signal<GetAdministratorCommand> _GetAdministrator;

        public IsAdministratorViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual Signal<GetAdministratorCommand> GetAdministrator { get => _GetAdministrator; set => _GetAdministrator = value; }

        public override void Bind()
        {
            base.Bind();
            GetAdministrator = new Signal<GetAdministratorCommand>(this);
        }

        public virtual void ExecuteGetAdministrator()
        {
            GetAdministrator.OnNext(new GetAdministratorCommand());
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetAdministrator", GetAdministrator) { ParameterType = typeof(void) });
        }
    }
}
