/*
 * View model with only a constructor, which hands the event aggregator to its base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class PersonalInfoViewModel : PersonalInfoViewModelBase
    {
        public PersonalInfoViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
