/*
 * Concrete ExchangeAwardViewModel; it adds nothing and only passes the aggregator to its base.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public partial class ExchangeAwardViewModel : ExchangeAwardViewModelBase
    {
        public ExchangeAwardViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
