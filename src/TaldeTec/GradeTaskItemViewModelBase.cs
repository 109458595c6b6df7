/*
 * A view model for one task row. It holds five observable values (Id, Name, Grade, IsDone, IsGot)
 * and two commands with no argument. Each plain property reads and writes the Value of its P<T>
 * wrapper, and Bind creates those wrappers, so they exist only after the view model is bound.
 * GradeTaskController relies on this when it sets all five right after CreateViewModel.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class GradeTaskItemViewModelBase : ViewModel
    {
        private P<int> _IdProperty;
        private P<string> _NameProperty;
        private P<int> _GradeProperty;
        private P<bool> _IsDoneProperty;
        private P<bool> _IsGotProperty;
        private Signal<ClickGradeTaskCommand> _ClickGradeTask;
        private Signal<GetGradeTasksCommand> _GetGradeTasks;

        public GradeTaskItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<int> IdProperty { get => _IdProperty; set => _IdProperty = value; }
        /// <summary>
        /// If IdProperty is still null, as it is before Bind, this getter and setter throw. The
        /// same holds for the other four plain properties.
        /// </summary>
        public virtual int Id { get => IdProperty.Value; set => IdProperty.Value = value; }
        public virtual P<string> NameProperty { get => _NameProperty; set => _NameProperty = value; }
        public virtual string Name { get => NameProperty.Value; set => NameProperty.Value = value; }
        public virtual P<int> GradeProperty { get => _GradeProperty; set => _GradeProperty = value; }
        public virtual int Grade { get => GradeProperty.Value; set => GradeProperty.Value = value; }
        public virtual P<bool> IsDoneProperty { get => _IsDoneProperty; set => _IsDoneProperty = value; }
        public virtual bool IsDone { get => IsDoneProperty.Value; set => IsDoneProperty.Value = value; }
        public virtual P<bool> IsGotProperty { get => _IsGotProperty; set => _IsGotProperty = value; }
        public virtual bool IsGot { get => IsGotProperty.Value; set => IsGotProperty.Value = value; }

        public virtual Signal<ClickGradeTaskCommand> ClickGradeTask { get => _ClickGradeTask; set => _ClickGradeTask = value; }
        public virtual Signal<GetGradeTasksCommand> GetGradeTasks { get => _GetGradeTasks; set => _GetGradeTasks = value; }

        public override void Bind()
        {
            base.Bind();
            // Each wrapper's name string matches its plain property's name. That pairing is what
            // keeps the name a binding looks up tied to the value it changes.
            _IdProperty = new P<int>(this, "Id");
            _NameProperty = new P<string>(this, "Name");
            _GradeProperty = new P<int>(this, "Grade");
            _IsDoneProperty = new P<bool>(this, "IsDone");
            _IsGotProperty = new P<bool>(this, "IsGot");
            ClickGradeTask = new Signal<ClickGradeTaskCommand>(this);
            // Both signals are created here, so FillCommands has to run after Bind to list them as
            // non-null.
            GetGradeTasks = new Signal<GetGradeTasksCommand>(this);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType typeof(void) marks both commands as carrying no argument.
            list.Add(new ViewModelCommandInfo("ClickGradeTask", ClickGradeTask) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GetGradeTasks", GetGradeTasks) { ParameterType = typeof(void) });
        }
    }
}
