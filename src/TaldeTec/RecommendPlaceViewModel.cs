/*
 * Concrete view model for one recommended place; it adds no members of its own and only forwards
 * the event aggregator to RecommendPlaceViewModelBase.
 */
namespace TaldeTec {
    using UnityEngine;
    using TaldeTec;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Services;
    
    
    public partial class RecommendPlaceViewModel : RecommendPlaceViewModelBase {
        
        public RecommendPlaceViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
