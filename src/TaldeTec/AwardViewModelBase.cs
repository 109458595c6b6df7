namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class AwardViewModelBase : ViewModel
    {
        private Signal<ClickAwardCommand> _ClickAward;

        public AwardViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual Signal<ClickAwardCommand> ClickAward { get => _ClickAward; set => _ClickAward = value; }

        public override void Bind()
        {
            base.Bind();
            ClickAward = new Signal<ClickAwardCommand>(this);
        }

        public virtual void ExecuteClickAward()
        {
            ClickAward.OnNext(new ClickAwardCommand());
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ClickAward", ClickAward) { ParameterType = typeof(void) });
        }
    }
}
