namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class GradeTaskItemViewModelBase : ViewModel
    {
        private Signal<ClickGradeTaskCommand> _ClickGradeTask;
        private Signal<GetGradeTasksCommand> _GetGradeTasks;

        public GradeTaskItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual Signal<ClickGradeTaskCommand> ClickGradeTask { get => _ClickGradeTask; set => _ClickGradeTask = value; }
        public virtual Signal<GetGradeTasksCommand> GetGradeTasks { get => _GetGradeTasks; set => _GetGradeTasks = value; }

        public override void Bind()
        {
            base.Bind();
            ClickGradeTask = new Signal<ClickGradeTaskCommand>(this);
            GetGradeTasks = new Signal<GetGradeTasksCommand>(this);
        }

        public virtual void ExecuteClickGradeTask()
        {
            ClickGradeTask.OnNext(new ClickGradeTaskCommand());
        }

        public virtual void ExecuteGetGradeTasks()
        {
            GetGradeTasks.OnNext(new GetGradeTasksCommand());
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ClickGradeTask", ClickGradeTask) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GetGradeTasks", GetGradeTasks) { ParameterType = typeof(void) });
        }
    }
}
