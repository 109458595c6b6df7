/*
 * Concrete view model for a scene list element; it adds nothing and hands the event aggregator to
 * SceneSpotElementViewModelBase.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using TaldeTec;


namespace TaldeTec {
    public class SceneSpotElementViewModel : SceneSpotElementViewModelBase {
        public SceneSpotElementViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
