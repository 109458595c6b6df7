/*
 * Concrete achievement item view model; its constructor only hands the event aggregator to the
 * base, where properties, signal and serialization live.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM.ViewModels;
    using UniRx;
    using UnityEngine;
    
    public partial class AccomplishmentItemViewModel : AccomplishmentItemViewModelBase {
        public AccomplishmentItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) {
        }
    }
}
