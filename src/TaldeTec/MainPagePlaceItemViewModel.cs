/*
 * Concrete view model for a main-page place item; it adds nothing and hands the event aggregator
 * to MainPagePlaceItemViewModelBase.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using TaldeTec;


namespace TaldeTec {
    public class MainPagePlaceItemViewModel : MainPagePlaceItemViewModelBase {
        public MainPagePlaceItemViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
