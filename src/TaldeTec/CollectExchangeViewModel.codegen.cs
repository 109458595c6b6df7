/*
 * Keeps an observable integer RouteId and an observable collection of CollectItemViewModel
 * entries, and writes both to a serializer stream or restores them from one. Bind creates both
 * observables, and until it runs the RouteId accessors and CollectItems are null. RouteId travels
 * on every pass, the collection only on deep passes.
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
    
    public partial class CollectExchangeViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        /// <summary>
        /// Created in Bind; the view binds RouteIdChanged to this same object.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _RouteIdProperty;
        
        private uFrame.MVVM.ViewModels.ModelCollection<CollectItemViewModel> _CollectItems;
        
        public CollectExchangeViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> RouteIdProperty
        {
            get
            {
                return _RouteIdProperty;
            }
            set
            {
                _RouteIdProperty = value;
            }
        }
        
        /// <summary>
        /// Plain-value wrapper over RouteIdProperty.Value; reading or writing it before Bind
        /// dereferences a null field.
        /// </summary>
        public virtual int RouteId
        {
            get
            {
                return this.RouteIdProperty.Value;
            }
            set
            {
                this.RouteIdProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<CollectItemViewModel> CollectItems
        {
            get
            {
                return _CollectItems;
            }
            set
            {
                _CollectItems = value;
            }
        }
        
        /// <summary>
        /// The base Bind runs before the observables are created, and each call replaces both with
        /// new instances.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // _RouteIdProperty Property Initializer
            this._RouteIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "RouteId");
            // _CollectItems Property Initializer
            this._CollectItems = new uFrame.MVVM.ViewModels.ModelCollection<CollectItemViewModel>(this, "CollectItems");
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream streamProvider)
        {
            base.Read(streamProvider);
            // Assigned through the RouteId setter, so the value lands in the same observable the
            // view is bound to.
            this.RouteId = streamProvider.DeserializeInt("RouteId");
            if (streamProvider.DeepSerialize)
            {
                // Cleared before AddRange so the stored array replaces the current items rather
                // than adding to them.
                this.CollectItems.Clear();
                this.CollectItems.AddRange(streamProvider.DeserializeObjectArray<CollectItemViewModel>("CollectItems"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream streamProvider)
        {
            base.Write(streamProvider);
            // Uses the same keys as Read; renaming one side alone leaves Read looking for a key
            // that Write no longer writes.
            streamProvider.SerializeInt("RouteId", this.RouteId);
            if (streamProvider.DeepSerialize)
            {
                streamProvider.SerializeArray<CollectItemViewModel>("CollectItems", this.CollectItems);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The scalar is registered with all flags false and the collection with the first two
            // true.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_RouteIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_CollectItems, true, true, false, false));
        }
    }
}
