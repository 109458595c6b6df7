/*
 * Concrete view model for a scenic note item; it adds nothing and hands the event aggregator to
 * ScenicNoteItemViewModelBase.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using TaldeTec;


namespace TaldeTec {
    public class ScenicNoteItemViewModel : ScenicNoteItemViewModelBase {
        public ScenicNoteItemViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
