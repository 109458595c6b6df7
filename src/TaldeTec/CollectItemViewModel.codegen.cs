/*
 * Holds the observable state of one collectible entry: eight single values in P<T> wrappers and
 * six ModelCollection lists of strings, ints, textures and bools. Bind creates all fourteen and
 * must run before any accessor is used, because each accessor dereferences a field that starts
 * null. Read and Write move only seven of the single values through the stream. ChangeItemTex and
 * all six collections are not serialized, so Read leaves them as they were. This class is the
 * element type of the AllCollect and CollectItems collections, which serialize it only on deep
 * passes.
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
    
    public partial class CollectItemViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        /// <summary>
        /// The five int observables, ItemType, MaterialType, CollectExchangeId, ItemId and
        /// CollectState, carry values this class only stores and serializes; it attaches no rule to
        /// any of them.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _ItemTypeProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _MaterialTypeProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _CollectExchangeIdProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _ItemIdProperty;
        
        /// <summary>
        /// The only bool single value; it is serialized under the key IsInAllCollect.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<bool> _IsInAllCollectProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _CollectStateProperty;
        
        /// <summary>
        /// Texture observable that Read and Write skip, so a Read leaves it unchanged.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _ChangeItemTexProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _ItemNameProperty;
        
        /// <summary>
        /// The six collections are created in Bind and never read from or written to the stream.
        /// Each is a separate list, and adding to one changes no other, so any index pairing
        /// between them is up to the code that fills them.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<string> _MaterialNames;
        
        /// <summary>
        /// Bind registers it under the string "materialIds", which matches the property name
        /// exactly, lower-case first letter included.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<int> _materialIds;
        
        private uFrame.MVVM.ViewModels.ModelCollection<UnityEngine.Texture2D> _MaterialIcons;
        
        private uFrame.MVVM.ViewModels.ModelCollection<int> _FigureExploreIds;
        
        private uFrame.MVVM.ViewModels.ModelCollection<int> _Collections;
        
        private uFrame.MVVM.ViewModels.ModelCollection<bool> _IsMaterialsGot;
        
        public CollectItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Each observable accessor returns the P&lt;T&gt; instance itself for binding. The setter
        /// swaps the instance, and the matching value accessor then reads the new one.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<int> ItemTypeProperty
        {
            get
            {
                return _ItemTypeProperty;
            }
            set
            {
                _ItemTypeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> MaterialTypeProperty
        {
            get
            {
                return _MaterialTypeProperty;
            }
            set
            {
                _MaterialTypeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> CollectExchangeIdProperty
        {
            get
            {
                return _CollectExchangeIdProperty;
            }
            set
            {
                _CollectExchangeIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> ItemIdProperty
        {
            get
            {
                return _ItemIdProperty;
            }
            set
            {
                _ItemIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsInAllCollectProperty
        {
            get
            {
                return _IsInAllCollectProperty;
            }
            set
            {
                _IsInAllCollectProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> CollectStateProperty
        {
            get
            {
                return _CollectStateProperty;
            }
            set
            {
                _CollectStateProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> ChangeItemTexProperty
        {
            get
            {
                return _ChangeItemTexProperty;
            }
            set
            {
                _ChangeItemTexProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> ItemNameProperty
        {
            get
            {
                return _ItemNameProperty;
            }
            set
            {
                _ItemNameProperty = value;
            }
        }
        
        /// <summary>
        /// Value accessors unwrap the observable's Value; using one before Bind dereferences a null
        /// field.
        /// </summary>
        public virtual int ItemType
        {
            get
            {
                return this.ItemTypeProperty.Value;
            }
            set
            {
                this.ItemTypeProperty.Value = value;
            }
        }
        
        public virtual int MaterialType
        {
            get
            {
                return this.MaterialTypeProperty.Value;
            }
            set
            {
                this.MaterialTypeProperty.Value = value;
            }
        }
        
        public virtual int CollectExchangeId
        {
            get
            {
                return this.CollectExchangeIdProperty.Value;
            }
            set
            {
                this.CollectExchangeIdProperty.Value = value;
            }
        }
        
        public virtual int ItemId
        {
            get
            {
                return this.ItemIdProperty.Value;
            }
            set
            {
                this.ItemIdProperty.Value = value;
            }
        }
        
        public virtual bool IsInAllCollect
        {
            get
            {
                return this.IsInAllCollectProperty.Value;
            }
            set
            {
                this.IsInAllCollectProperty.Value = value;
            }
        }
        
        public virtual int CollectState
        {
            get
            {
                return this.CollectStateProperty.Value;
            }
            set
            {
                this.CollectStateProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Texture2D ChangeItemTex
        {
            get
            {
                return this.ChangeItemTexProperty.Value;
            }
            set
            {
                this.ChangeItemTexProperty.Value = value;
            }
        }
        
        public virtual string ItemName
        {
            get
            {
                return this.ItemNameProperty.Value;
            }
            set
            {
                this.ItemNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Returns the live collection, so callers add and remove items on it directly.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.ModelCollection<string> MaterialNames
        {
            get
            {
                return _MaterialNames;
            }
            set
            {
                _MaterialNames = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<int> materialIds
        {
            get
            {
                return _materialIds;
            }
            set
            {
                _materialIds = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<UnityEngine.Texture2D> MaterialIcons
        {
            get
            {
                return _MaterialIcons;
            }
            set
            {
                _MaterialIcons = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<int> FigureExploreIds
        {
            get
            {
                return _FigureExploreIds;
            }
            set
            {
                _FigureExploreIds = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<int> Collections
        {
            get
            {
                return _Collections;
            }
            set
            {
                _Collections = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<bool> IsMaterialsGot
        {
            get
            {
                return _IsMaterialsGot;
            }
            set
            {
                _IsMaterialsGot = value;
            }
        }
        
        /// <summary>
        /// The base Bind runs first. Each observable is then created with a name string matching
        /// its property, and the seven serialized ones match their stream keys too. A second call
        /// replaces every instance, leaving all six collections without the items added to the
        /// former ones.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // _ItemTypeProperty Property Initializer
            this._ItemTypeProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ItemType");
            // _MaterialTypeProperty Property Initializer
            this._MaterialTypeProperty = new uFrame.MVVM.ViewModels.P<int>(this, "MaterialType");
            // _CollectExchangeIdProperty Property Initializer
            this._CollectExchangeIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "CollectExchangeId");
            // _ItemIdProperty Property Initializer
            this._ItemIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ItemId");
            // _IsInAllCollectProperty Property Initializer
            this._IsInAllCollectProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsInAllCollect");
            // _CollectStateProperty Property Initializer
            this._CollectStateProperty = new uFrame.MVVM.ViewModels.P<int>(this, "CollectState");
            // _ChangeItemTexProperty Property Initializer
            this._ChangeItemTexProperty = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "ChangeItemTex");
            // _ItemNameProperty Property Initializer
            this._ItemNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ItemName");
            // _MaterialNames Property Initializer
            this._MaterialNames = new uFrame.MVVM.ViewModels.ModelCollection<string>(this, "MaterialNames");
            // _materialIds Property Initializer
            this._materialIds = new uFrame.MVVM.ViewModels.ModelCollection<int>(this, "materialIds");
            // _MaterialIcons Property Initializer
            this._MaterialIcons = new uFrame.MVVM.ViewModels.ModelCollection<UnityEngine.Texture2D>(this, "MaterialIcons");
            // _FigureExploreIds Property Initializer
            this._FigureExploreIds = new uFrame.MVVM.ViewModels.ModelCollection<int>(this, "FigureExploreIds");
            // _Collections Property Initializer
            this._Collections = new uFrame.MVVM.ViewModels.ModelCollection<int>(this, "Collections");
            // _IsMaterialsGot Property Initializer
            this._IsMaterialsGot = new uFrame.MVVM.ViewModels.ModelCollection<bool>(this, "IsMaterialsGot");
        }
        
        /// <summary>
        /// Restores after base.Read and does not check DeepSerialize, so even a shallow pass sets
        /// all seven values.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream streamProvider)
        {
            base.Read(streamProvider);
            // Each value is assigned through its accessor, so it lands on the observable from
            // Bind.
            this.ItemType = streamProvider.DeserializeInt("ItemType");
            this.MaterialType = streamProvider.DeserializeInt("MaterialType");
            this.CollectExchangeId = streamProvider.DeserializeInt("CollectExchangeId");
            this.ItemId = streamProvider.DeserializeInt("ItemId");
            this.IsInAllCollect = streamProvider.DeserializeBool("IsInAllCollect");
            this.CollectState = streamProvider.DeserializeInt("CollectState");
            // Last of the seven restored values; ChangeItemTex and the collections have no line
            // here.
            this.ItemName = streamProvider.DeserializeString("ItemName");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream streamProvider)
        {
            base.Write(streamProvider);
            // Writes the seven keys Read looks up, in the same order; a value added to one method
            // needs the same key in the other.
            streamProvider.SerializeInt("ItemType", this.ItemType);
            streamProvider.SerializeInt("MaterialType", this.MaterialType);
            streamProvider.SerializeInt("CollectExchangeId", this.CollectExchangeId);
            streamProvider.SerializeInt("ItemId", this.ItemId);
            streamProvider.SerializeBool("IsInAllCollect", this.IsInAllCollect);
            streamProvider.SerializeInt("CollectState", this.CollectState);
            streamProvider.SerializeString("ItemName", this.ItemName);
        }
        
        /// <summary>
        /// No commands are added beyond the base's.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Single values are registered with every flag false.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ItemTypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MaterialTypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_CollectExchangeIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ItemIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsInAllCollectProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_CollectStateProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ChangeItemTexProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ItemNameProperty, false, false, false, false));
            // Collections here set only the second flag. The view-model collections in AllCollect
            // and CollectExchange set the first two.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MaterialNames, false, true, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_materialIds, false, true, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MaterialIcons, false, true, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_FigureExploreIds, false, true, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_Collections, false, true, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsMaterialsGot, false, true, false, false));
        }
    }
}
