/*
 * Carries two signals, GetChangeItems and GetRecords, and no properties. Bind creates both
 * signals, and FillCommands lists them with a void parameter type. Handlers with the same names
 * appear in MyGradeGuiController.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class MyGradeGuiViewModelBase : ViewModel
    {
        private Signal<GetChangeItemsCommand> _GetChangeItems;
        private Signal<GetRecordsCommand> _GetRecords;

        public MyGradeGuiViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual Signal<GetChangeItemsCommand> GetChangeItems { get => _GetChangeItems; set => _GetChangeItems = value; }
        public virtual Signal<GetRecordsCommand> GetRecords { get => _GetRecords; set => _GetRecords = value; }

        public override void Bind()
        {
            base.Bind();
            // Both signals are assigned through their virtual setters, so a subclass override of
            // either property sees the new instance.
            GetChangeItems = new Signal<GetChangeItemsCommand>(this);
            GetRecords = new Signal<GetRecordsCommand>(this);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetChangeItems", GetChangeItems) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GetRecords", GetRecords) { ParameterType = typeof(void) });
        }
    }
}
