/*
 * Concrete route detail view model with no members of its own; its constructor only forwards the
 * event aggregator to RouteDetailViewModelBase.
 */
namespace TaldeTec {
    using UnityEngine;
    using TaldeTec;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Services;
    
    
    public partial class RouteDetailViewModel : RouteDetailViewModelBase {
        
        public RouteDetailViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
