/*
 * Holds nine observable values describing one item and its related material and explore entries,
 * each wrapped in a P<T> so that bound views can follow changes. Bind creates all nine, and every
 * plain-value accessor reads or writes through them, so Bind has to run first. Read and Write move
 * eight of them through the serializer stream by key. ItemIcon is a Texture2D that neither method
 * touches, so a Read never changes it.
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
    
    public partial class CollectItemDetailViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        /// <summary>
        /// Each of the nine P&lt;T&gt; fields here stays null until Bind assigns it.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<bool> _IsItemProperty;
        
        /// <summary>
        /// IsItem, ItemId and MaterialId are independent observables; setting one never changes the
        /// others, so the code that fills them keeps them consistent.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _ItemIdProperty;
        
        /// <summary>
        /// Only field of a non-primitive type. Read and Write leave it out, so restoring from a
        /// stream keeps whatever icon the observable already holds.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _ItemIconProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _ItemIntroProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _ItemNameProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _MaterialIdProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _MaterialNameProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _MaterialIntroProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _ExploreNameProperty;
        
        public CollectItemDetailViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Each observable accessor exposes the P&lt;T&gt; itself for binding. Its setter swaps in
        /// another instance, and the matching value accessor then reads from that one.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<bool> IsItemProperty
        {
            get
            {
                return _IsItemProperty;
            }
            set
            {
                _IsItemProperty = value;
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
        
        /// <summary>
        /// Bindable like the rest, even though nothing serializes its value.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> ItemIconProperty
        {
            get
            {
                return _ItemIconProperty;
            }
            set
            {
                _ItemIconProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> ItemIntroProperty
        {
            get
            {
                return _ItemIntroProperty;
            }
            set
            {
                _ItemIntroProperty = value;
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
        
        public virtual uFrame.MVVM.ViewModels.P<int> MaterialIdProperty
        {
            get
            {
                return _MaterialIdProperty;
            }
            set
            {
                _MaterialIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> MaterialNameProperty
        {
            get
            {
                return _MaterialNameProperty;
            }
            set
            {
                _MaterialNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> MaterialIntroProperty
        {
            get
            {
                return _MaterialIntroProperty;
            }
            set
            {
                _MaterialIntroProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> ExploreNameProperty
        {
            get
            {
                return _ExploreNameProperty;
            }
            set
            {
                _ExploreNameProperty = value;
            }
        }
        
        /// <summary>
        /// The value accessors from here on unwrap the matching observable's Value, and each
        /// dereferences a field that is null before Bind.
        /// </summary>
        public virtual bool IsItem
        {
            get
            {
                return this.IsItemProperty.Value;
            }
            set
            {
                this.IsItemProperty.Value = value;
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
        
        /// <summary>
        /// Same pattern as the other value accessors, but Read and Write never call this one.
        /// </summary>
        public virtual UnityEngine.Texture2D ItemIcon
        {
            get
            {
                return this.ItemIconProperty.Value;
            }
            set
            {
                this.ItemIconProperty.Value = value;
            }
        }
        
        public virtual string ItemIntro
        {
            get
            {
                return this.ItemIntroProperty.Value;
            }
            set
            {
                this.ItemIntroProperty.Value = value;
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
        
        public virtual int MaterialId
        {
            get
            {
                return this.MaterialIdProperty.Value;
            }
            set
            {
                this.MaterialIdProperty.Value = value;
            }
        }
        
        public virtual string MaterialName
        {
            get
            {
                return this.MaterialNameProperty.Value;
            }
            set
            {
                this.MaterialNameProperty.Value = value;
            }
        }
        
        public virtual string MaterialIntro
        {
            get
            {
                return this.MaterialIntroProperty.Value;
            }
            set
            {
                this.MaterialIntroProperty.Value = value;
            }
        }
        
        public virtual string ExploreName
        {
            get
            {
                return this.ExploreNameProperty.Value;
            }
            set
            {
                this.ExploreNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The base Bind runs first. Each observable is then built with a name string that equals
        /// its serializer key, except ItemIcon, which has no key. Calling Bind again swaps in new
        /// instances, so anything still holding the old ones no longer sees the values set through
        /// these accessors.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // _IsItemProperty Property Initializer
            this._IsItemProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsItem");
            // _ItemIdProperty Property Initializer
            this._ItemIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ItemId");
            // _ItemIconProperty Property Initializer
            this._ItemIconProperty = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "ItemIcon");
            // _ItemIntroProperty Property Initializer
            this._ItemIntroProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ItemIntro");
            // _ItemNameProperty Property Initializer
            this._ItemNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ItemName");
            // _MaterialIdProperty Property Initializer
            this._MaterialIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "MaterialId");
            // _MaterialNameProperty Property Initializer
            this._MaterialNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "MaterialName");
            // _MaterialIntroProperty Property Initializer
            this._MaterialIntroProperty = new uFrame.MVVM.ViewModels.P<string>(this, "MaterialIntro");
            // _ExploreNameProperty Property Initializer
            this._ExploreNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ExploreName");
        }
        
        /// <summary>
        /// Restores the eight serialized values after the base has read its own state. Each
        /// Deserialize call looks up its value by key, so the key strings here must equal those in
        /// Write.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream streamProvider)
        {
            base.Read(streamProvider);
            // Every value goes through its accessor, so it is set on the observable created by
            // Bind; a Read before Bind dereferences null.
            this.IsItem = streamProvider.DeserializeBool("IsItem");
            this.ItemId = streamProvider.DeserializeInt("ItemId");
            this.ItemIntro = streamProvider.DeserializeString("ItemIntro");
            this.ItemName = streamProvider.DeserializeString("ItemName");
            this.MaterialId = streamProvider.DeserializeInt("MaterialId");
            this.MaterialName = streamProvider.DeserializeString("MaterialName");
            this.MaterialIntro = streamProvider.DeserializeString("MaterialIntro");
            this.ExploreName = streamProvider.DeserializeString("ExploreName");
        }
        
        /// <summary>
        /// Base state goes first, then the eight values under the keys Read uses.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream streamProvider)
        {
            base.Write(streamProvider);
            // Same eight keys and order as Read; ItemIcon is not written.
            streamProvider.SerializeBool("IsItem", this.IsItem);
            streamProvider.SerializeInt("ItemId", this.ItemId);
            streamProvider.SerializeString("ItemIntro", this.ItemIntro);
            streamProvider.SerializeString("ItemName", this.ItemName);
            streamProvider.SerializeInt("MaterialId", this.MaterialId);
            streamProvider.SerializeString("MaterialName", this.MaterialName);
            streamProvider.SerializeString("MaterialIntro", this.MaterialIntro);
            streamProvider.SerializeString("ExploreName", this.ExploreName);
        }
        
        /// <summary>
        /// Adds no commands of its own, so the list holds only what the base puts in.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Entries are appended after the base's, so the list holds the base entries first and then
        /// these nine in field order.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // All nine observables are registered, the icon included, each with every flag false.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsItemProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ItemIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ItemIconProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ItemIntroProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ItemNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MaterialIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MaterialNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MaterialIntroProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ExploreNameProperty, false, false, false, false));
        }
    }
}
