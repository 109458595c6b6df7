/*
 * Concrete achievements list view model; its constructor only forwards the event aggregator to the
 * base class.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM.ViewModels;
    using UniRx;
    using UnityEngine;
    
    public partial class AccomplishmentsViewModel : AccomplishmentsViewModelBase {
        public AccomplishmentsViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) {
        }
    }
}
