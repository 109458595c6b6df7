namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class PathKnapsacksViewModelBase : ViewModel
    {
        private Signal<GetKnapsacksCommand> _GetKnapsacks;

        public PathKnapsacksViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual Signal<GetKnapsacksCommand> GetKnapsacks { get => _GetKnapsacks; set => _GetKnapsacks = value; }

        public override void Bind()
        {
            base.Bind();
            GetKnapsacks = new Signal<GetKnapsacksCommand>(this);
        }

        public virtual void ExecuteGetKnapsacks()
        {
            GetKnapsacks.OnNext(new GetKnapsacksCommand());
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetKnapsacks", GetKnapsacks) { ParameterType = typeof(void) });
        }
    }
}
