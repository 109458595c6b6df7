/*
 * Holds a grade screen's UserGrade integer and a GetUserGrade signal, both created in Bind. The
 * grade is neither serialized nor added by a FillProperties override here. Only the signal is
 * reported, as a command with no parameter.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class UserGradeGuiViewModelBase : ViewModel
    {
        private P<int> _UserGradeProperty;
        private Signal<GetUserGradeCommand> _GetUserGrade;

        public UserGradeGuiViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<int> UserGradeProperty { get => _UserGradeProperty; set => _UserGradeProperty = value; }
        public virtual int UserGrade { get => UserGradeProperty.Value; set => UserGradeProperty.Value = value; }

        public virtual Signal<GetUserGradeCommand> GetUserGrade { get => _GetUserGrade; set => _GetUserGrade = value; }

        public override void Bind()
        {
            base.Bind();
            _UserGradeProperty = new P<int>(this, "UserGrade");
            // UserGradeGuiController.GetUserGrade sets UserGrade on this view model with the
            // awaited value.
            GetUserGrade = new Signal<GetUserGradeCommand>(this);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetUserGrade", GetUserGrade) { ParameterType = typeof(void) });
        }
    }
}
