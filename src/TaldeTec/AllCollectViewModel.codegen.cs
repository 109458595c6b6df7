/*
 * Holds one observable collection of CollectItemViewModel instances under the name AllCollect and
 * lets the serializer save and restore it. Bind is the only place that creates the collection, so
 * it must run before anything touches AllCollect. Read and Write then move the items through the
 * stream, but only on a deep pass.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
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
    
    public partial class AllCollectViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        /// <summary>
        /// Null until Bind runs; the AllCollect accessors read and replace this same field.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<CollectItemViewModel> _AllCollect;
        
        public AllCollectViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<CollectItemViewModel> AllCollect
        {
            get
            {
                return _AllCollect;
            }
            set
            {
                _AllCollect = value;
            }
        }
        
        /// <summary>
        /// The base Bind runs first, then a new collection is created, so a second call discards
        /// the current items and leaves any holder of the former instance with an object this class
        /// no longer uses.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // _AllCollect Property Initializer
            this._AllCollect = new uFrame.MVVM.ViewModels.ModelCollection<CollectItemViewModel>(this, "AllCollect");
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream streamProvider)
        {
            base.Read(streamProvider);
            // A shallow pass leaves the current items as they are. A deep pass clears them first,
            // so the stored array replaces the list rather than extending it.
            if (streamProvider.DeepSerialize)
            {
                this.AllCollect.Clear();
                this.AllCollect.AddRange(streamProvider.DeserializeObjectArray<CollectItemViewModel>("AllCollect"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream streamProvider)
        {
            base.Write(streamProvider);
            if (streamProvider.DeepSerialize)
            {
                streamProvider.SerializeArray<CollectItemViewModel>("AllCollect", this.AllCollect);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The collection is registered with the first two flags true, the same pattern the
            // other collections of view models use.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_AllCollect, true, true, false, false));
        }
    }
}
