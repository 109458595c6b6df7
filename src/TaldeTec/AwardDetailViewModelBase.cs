/*
 * Holds the award detail state as observable properties (id, name, grade, parameter lines) plus
 * four command signals. The constructor creates none of them; Bind does. The value accessors read
 * through the backing wrappers, so AwardId and the other values throw NullReferenceException
 * before Bind. FillCommands then exposes the four signals by name.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class AwardDetailViewModelBase : ViewModel
    {
        private P<int> _AwardIdProperty;
        private P<string> _AwardNameProperty;
        private P<int> _AwardGradeProperty;
        private ModelCollection<AwardParameterViewModel> _Parameters;
        private Signal<RefreshAwardCommand> _RefreshAward;
        private Signal<DeleteAwardHintCommand> _DeleteAwardHint;
        private Signal<GetAwardHintCommand> _GetAwardHint;
        private Signal<AddAwardHintCommand> _AddAwardHint;

        public AwardDetailViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        /// <summary>
        /// Virtual, so a subclass may replace the property object itself, not only its value.
        /// </summary>
        public virtual P<int> AwardIdProperty { get => _AwardIdProperty; set => _AwardIdProperty = value; }
        public virtual int AwardId { get => AwardIdProperty.Value; set => AwardIdProperty.Value = value; }
        public virtual P<string> AwardNameProperty { get => _AwardNameProperty; set => _AwardNameProperty = value; }
        public virtual string AwardName { get => AwardNameProperty.Value; set => AwardNameProperty.Value = value; }
        public virtual P<int> AwardGradeProperty { get => _AwardGradeProperty; set => _AwardGradeProperty = value; }
        /// <summary>
        /// Setting AwardGrade writes the wrapper's Value, which AwardDetailView binds to keep
        /// _AwardGrade current.
        /// </summary>
        public virtual int AwardGrade { get => AwardGradeProperty.Value; set => AwardGradeProperty.Value = value; }
        public virtual ModelCollection<AwardParameterViewModel> Parameters { get => _Parameters; set => _Parameters = value; }

        public virtual Signal<RefreshAwardCommand> RefreshAward { get => _RefreshAward; set => _RefreshAward = value; }
        public virtual Signal<DeleteAwardHintCommand> DeleteAwardHint { get => _DeleteAwardHint; set => _DeleteAwardHint = value; }
        public virtual Signal<GetAwardHintCommand> GetAwardHint { get => _GetAwardHint; set => _GetAwardHint = value; }
        public virtual Signal<AddAwardHintCommand> AddAwardHint { get => _AddAwardHint; set => _AddAwardHint = value; }

        public override void Bind()
        {
            base.Bind();
            // Each name string matches its public property name without the Property suffix, e.g.
            // "AwardId" for AwardIdProperty.
            _AwardIdProperty = new P<int>(this, "AwardId");
            _AwardNameProperty = new P<string>(this, "AwardName");
            _AwardGradeProperty = new P<int>(this, "AwardGrade");
            // Parameters starts empty; AwardDetailController clears and refills it on each
            // refresh.
            _Parameters = new ModelCollection<AwardParameterViewModel>(this, "Parameters");
            // Signals are assigned through the virtual properties, unlike the fields above, so a
            // subclass overriding those setters sees them.
            RefreshAward = new Signal<RefreshAwardCommand>(this);
            DeleteAwardHint = new Signal<DeleteAwardHintCommand>(this);
            GetAwardHint = new Signal<GetAwardHintCommand>(this);
            AddAwardHint = new Signal<AddAwardHintCommand>(this);
        }

        /// <summary>
        /// Calls the base first, so inherited commands come before these four in the list.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("RefreshAward", RefreshAward) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("DeleteAwardHint", DeleteAwardHint) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GetAwardHint", GetAwardHint) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("AddAwardHint", AddAwardHint) { ParameterType = typeof(void) });
        }
    }
}
