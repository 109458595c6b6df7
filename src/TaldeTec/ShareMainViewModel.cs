using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
namespace TaldeTec {
    /// <summary>
    /// A ViewModel for the ShareMain diagram
    /// </summary>
    public class ShareMainViewModel : ShareMainViewModelBase {
        /// <summary>
        /// Only forwards the aggregator, so all behaviour comes from ShareMainViewModelBase.
        /// </summary>
        public ShareMainViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
