/*
 * A view model with one command, GetGradeRecords, which carries no argument. Bind creates the
 * signal and FillCommands lists it under that name.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class GradeRecordsViewModelBase : ViewModel
    {
        private Signal<GetGradeRecordsCommand> _GetGradeRecords;

        public GradeRecordsViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual Signal<GetGradeRecordsCommand> GetGradeRecords { get => _GetGradeRecords; set => _GetGradeRecords = value; }

        public override void Bind()
        {
            base.Bind();
            // Until Bind runs the signal is null, so anything that sends on GetGradeRecords needs
            // a bound view model.
            GetGradeRecords = new Signal<GetGradeRecordsCommand>(this);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // FillCommands lists whatever GetGradeRecords holds, so it has to run after Bind to
            // list a live signal.
            list.Add(new ViewModelCommandInfo("GetGradeRecords", GetGradeRecords) { ParameterType = typeof(void) });
        }
    }
}
