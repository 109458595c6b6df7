/*
 * View model exposing a GetKnapsacks command signal and a FigureItems collection of child view
 * models. Bind creates both, so both are null until it has run. FillCommands and FillProperties
 * then report them to the framework by name.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class PathKnapsacksViewModelBase : ViewModel
    {
        private Signal<GetKnapsacksCommand> _GetKnapsacks;
        private ModelCollection<FigureItemViewModel> _FigureItems;

        public PathKnapsacksViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual Signal<GetKnapsacksCommand> GetKnapsacks { get => _GetKnapsacks; set => _GetKnapsacks = value; }
        public virtual ModelCollection<FigureItemViewModel> FigureItems { get => _FigureItems; set => _FigureItems = value; }

        public override void Bind()
        {
            base.Bind();
            GetKnapsacks = new Signal<GetKnapsacksCommand>(this);
            // Assigned through the field rather than the virtual setter, so an override of the
            // FigureItems setter is not called here.
            _FigureItems = new ModelCollection<FigureItemViewModel>(this, "FigureItems");
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // The command takes no argument, hence ParameterType void.
            list.Add(new ViewModelCommandInfo("GetKnapsacks", GetKnapsacks) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_FigureItems, true, true, false, false));
        }
    }
}
