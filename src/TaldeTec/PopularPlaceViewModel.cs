/*
 * Concrete view model for a popular place; it adds nothing and hands the event aggregator to
 * PopularPlaceViewModelBase.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using TaldeTec;


namespace TaldeTec {
    public class PopularPlaceViewModel : PopularPlaceViewModelBase {
        public PopularPlaceViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
