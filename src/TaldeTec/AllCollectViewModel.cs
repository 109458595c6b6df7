/*
 * Concrete AllCollectViewModel, the type AllCollectViewBase reports as its ViewModelType; the
 * collection and its serialization come from AllCollectViewModelBase.
 */
namespace TaldeTec
{
    using UnityEngine;
    using UniRx;
    using Newtonsoft.Json;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using Invert.StateMachine;
    using uFrame.Kernel.Serialization;
    using uFrame.Serialization;
    using TaldeTec;
    
    
    public partial class AllCollectViewModel : AllCollectViewModelBase
    {
        
        /// <summary>
        /// Only forwards the event aggregator to the base.
        /// </summary>
        public AllCollectViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
