/*
 * Concrete CollectItemViewModel, the element type of the AllCollect and CollectItems collections;
 * every observable and the serialization are inherited from CollectItemViewModelBase.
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
    
    
    public partial class CollectItemViewModel : CollectItemViewModelBase
    {
        
        /// <summary>
        /// Hands the event aggregator to the base constructor unchanged.
        /// </summary>
        public CollectItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
