/*
 * Concrete CollectExchangeViewModel that the view names as its ViewModelType; all state and
 * serialization come from CollectExchangeViewModelBase.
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
    
    
    public partial class CollectExchangeViewModel : CollectExchangeViewModelBase
    {
        
        /// <summary>
        /// Passes the event aggregator straight to the base constructor.
        /// </summary>
        public CollectExchangeViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
