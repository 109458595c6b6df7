namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class ExchangeAwardViewModelBase : ViewModel
    {
        private Signal<AddUserAwardCommand> _AddUserAward;

        public ExchangeAwardViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual Signal<AddUserAwardCommand> AddUserAward { get => _AddUserAward; set => _AddUserAward = value; }

        public override void Bind()
        {
            base.Bind();
            AddUserAward = new Signal<AddUserAwardCommand>(this);
        }

        public virtual void ExecuteAddUserAward()
        {
            AddUserAward.OnNext(new AddUserAwardCommand());
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("AddUserAward", AddUserAward) { ParameterType = typeof(void) });
        }
    }
}
