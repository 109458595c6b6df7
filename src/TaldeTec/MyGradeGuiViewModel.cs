namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class MyGradeGuiViewModel : MyGradeGuiViewModelBase
    {
        /// <summary>
        /// Adds nothing to the base; the aggregator passes straight through.
        /// </summary>
        public MyGradeGuiViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
