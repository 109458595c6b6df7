/*
 * Holds a single integer Grade in an observable property created by Bind. No commands,
 * serialization or property listing are added, and Grade throws before Bind runs.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class UserGradeInfoViewModelBase : ViewModel
    {
        private P<int> _GradeProperty;
        public UserGradeInfoViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<int> GradeProperty { get => _GradeProperty; set => _GradeProperty = value; }
        public virtual int Grade { get => GradeProperty.Value; set => GradeProperty.Value = value; }

        public override void Bind()
        {
            base.Bind();
            _GradeProperty = new P<int>(this, "Grade");
        }
    }
}
