/*
 * A view model that holds a collection of AwardViewModel entries and a GetAwards command with no
 * argument. Bind creates both, so Awards and GetAwards stay null until then;
 * GradeStoreController's GetAwards reads Awards and so needs a bound view model.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class GradeStoreViewModelBase : ViewModel
    {
        private ModelCollection<AwardViewModel> _Awards;
        private Signal<GetAwardsCommand> _GetAwards;

        public GradeStoreViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual ModelCollection<AwardViewModel> Awards { get => _Awards; set => _Awards = value; }

        public virtual Signal<GetAwardsCommand> GetAwards { get => _GetAwards; set => _GetAwards = value; }

        public override void Bind()
        {
            base.Bind();
            // The collection is written to the field, not through the virtual Awards setter, so an
            // overridden setter is never called here.
            _Awards = new ModelCollection<AwardViewModel>(this, "Awards");
            GetAwards = new Signal<GetAwardsCommand>(this);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // This is listed after Bind for the same reason: before Bind it would list a null
            // signal.
            list.Add(new ViewModelCommandInfo("GetAwards", GetAwards) { ParameterType = typeof(void) });
        }
    }
}
