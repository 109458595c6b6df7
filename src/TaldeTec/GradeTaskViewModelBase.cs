namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class GradeTaskViewModelBase : ViewModel
    {
        private Signal<GetGradeTaskCommand> _GetGradeTask;

        public GradeTaskViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual Signal<GetGradeTaskCommand> GetGradeTask { get => _GetGradeTask; set => _GetGradeTask = value; }

        public override void Bind()
        {
            base.Bind();
            GetGradeTask = new Signal<GetGradeTaskCommand>(this);
        }

        public virtual void ExecuteGetGradeTask()
        {
            GetGradeTask.OnNext(new GetGradeTaskCommand());
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetGradeTask", GetGradeTask) { ParameterType = typeof(void) });
        }
    }
}
