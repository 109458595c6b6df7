/*
 * A view model that holds the Tasks collection of task rows and a GetGradeTask command with no
 * argument. Both are created in Bind, which GradeTaskController.GetGradeTask needs before it
 * clears and refills Tasks.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class GradeTaskViewModelBase : ViewModel
    {
        private ModelCollection<GradeTaskItemViewModel> _Tasks;
        private Signal<GetGradeTaskCommand> _GetGradeTask;

        public GradeTaskViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual ModelCollection<GradeTaskItemViewModel> Tasks { get => _Tasks; set => _Tasks = value; }

        public virtual Signal<GetGradeTaskCommand> GetGradeTask { get => _GetGradeTask; set => _GetGradeTask = value; }

        public override void Bind()
        {
            base.Bind();
            // The collection is set through the field, bypassing the virtual Tasks setter.
            _Tasks = new ModelCollection<GradeTaskItemViewModel>(this, "Tasks");
            GetGradeTask = new Signal<GetGradeTaskCommand>(this);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // This lists the signal as Bind left it, so it needs a bound view model.
            list.Add(new ViewModelCommandInfo("GetGradeTask", GetGradeTask) { ParameterType = typeof(void) });
        }
    }
}
