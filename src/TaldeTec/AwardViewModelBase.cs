/*
 * View model for one award: its id, name, icon name and grade as observable properties, plus a
 * ClickAward signal. Bind creates all four properties and the signal, so none of the value
 * accessors work before it runs. FillCommands then exposes that signal to the framework as the
 * ClickAward command.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class AwardViewModelBase : ViewModel
    {
        private P<int> _AwardIdProperty;
        private P<string> _NameProperty;
        private P<string> _IconNameProperty;
        private P<int> _GradeProperty;
        private Signal<ClickAwardCommand> _ClickAward;

        public AwardViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<int> AwardIdProperty { get => _AwardIdProperty; set => _AwardIdProperty = value; }
        /// <summary>
        /// AwardId is a pass-through to AwardIdProperty.Value; the same pattern holds for Name,
        /// IconName and Grade.
        /// </summary>
        public virtual int AwardId { get => AwardIdProperty.Value; set => AwardIdProperty.Value = value; }
        public virtual P<string> NameProperty { get => _NameProperty; set => _NameProperty = value; }
        public virtual string Name { get => NameProperty.Value; set => NameProperty.Value = value; }
        public virtual P<string> IconNameProperty { get => _IconNameProperty; set => _IconNameProperty = value; }
        public virtual string IconName { get => IconNameProperty.Value; set => IconNameProperty.Value = value; }
        public virtual P<int> GradeProperty { get => _GradeProperty; set => _GradeProperty = value; }
        public virtual int Grade { get => GradeProperty.Value; set => GradeProperty.Value = value; }

        public virtual Signal<ClickAwardCommand> ClickAward { get => _ClickAward; set => _ClickAward = value; }

        public override void Bind()
        {
            base.Bind();
            _AwardIdProperty = new P<int>(this, "AwardId");
            _NameProperty = new P<string>(this, "Name");
            _IconNameProperty = new P<string>(this, "IconName");
            _GradeProperty = new P<int>(this, "Grade");
            // Unlike the properties above, the signal is assigned through the virtual ClickAward
            // setter, so a subclass overriding that setter sees this assignment.
            ClickAward = new Signal<ClickAwardCommand>(this);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType void marks ClickAward as a command that takes no parameter value.
            list.Add(new ViewModelCommandInfo("ClickAward", ClickAward) { ParameterType = typeof(void) });
        }
    }
}
