/*
 * Holds one main-page place item as six named wrapper fields: Enable, PlaceId, IsComplete,
 * IsARGame, IsSignet and Name. Each is exposed twice: once as the wrapper itself, and once as a
 * plain value that reads or writes the wrapper's Value. The wrappers exist only after Bind has
 * run, so Bind must come before any plain-value access, Read or Write. Read and Write move the
 * same six values through an ISerializerStream under matching string keys, each calling the base
 * class first. FillProperties reports the six wrappers to the framework, and FillCommands adds
 * nothing of its own.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using TaldeTec;


namespace TaldeTec {
    public class MainPagePlaceItemViewModelBase : ViewModel {
        
        /// <summary>
        /// Null until Bind assigns it; the Enable accessor goes through this field's Value.
        /// </summary>
        private P<bool> _EnableProperty;
        
        /// <summary>
        /// Backs PlaceId and is created in Bind under the name "PlaceId".
        /// </summary>
        private P<int> _PlaceIdProperty;
        
        /// <summary>
        /// Backs IsComplete and is null before Bind.
        /// </summary>
        private P<bool> _IsCompleteProperty;
        
        /// <summary>
        /// Backs IsARGame and is null before Bind.
        /// </summary>
        private P<bool> _IsARGameProperty;
        
        /// <summary>
        /// Backs IsSignet and is null before Bind.
        /// </summary>
        private P<bool> _IsSignetProperty;
        
        /// <summary>
        /// Backs Name; being a string, its Value can also be null after Bind.
        /// </summary>
        private P<string> _NameProperty;
        
        public MainPagePlaceItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Assigning a new wrapper here replaces the instance that Enable, Write and FillProperties
        /// use from then on.
        /// </summary>
        public virtual P<bool> EnableProperty {
            get {
                return this._EnableProperty;
            }
            set {
                this._EnableProperty = value;
            }
        }
        
        public virtual P<int> PlaceIdProperty {
            get {
                return this._PlaceIdProperty;
            }
            set {
                this._PlaceIdProperty = value;
            }
        }
        
        public virtual P<bool> IsCompleteProperty {
            get {
                return this._IsCompleteProperty;
            }
            set {
                this._IsCompleteProperty = value;
            }
        }
        
        public virtual P<bool> IsARGameProperty {
            get {
                return this._IsARGameProperty;
            }
            set {
                this._IsARGameProperty = value;
            }
        }
        
        public virtual P<bool> IsSignetProperty {
            get {
                return this._IsSignetProperty;
            }
            set {
                this._IsSignetProperty = value;
            }
        }
        
        public virtual P<string> NameProperty {
            get {
                return this._NameProperty;
            }
            set {
                this._NameProperty = value;
            }
        }
        
        /// <summary>
        /// Plain bool view of EnableProperty.Value; reading or setting it before Bind throws
        /// NullReferenceException because the wrapper is still null.
        /// </summary>
        public virtual bool Enable {
            get {
                return this.EnableProperty.Value;
            }
            set {
                this.EnableProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Example: after Bind, setting PlaceId = 7 stores 7 in PlaceIdProperty.Value, and Write
        /// then emits 7 under the key "PlaceId".
        /// </summary>
        public virtual int PlaceId {
            get {
                return this.PlaceIdProperty.Value;
            }
            set {
                this.PlaceIdProperty.Value = value;
            }
        }
        
        public virtual bool IsComplete {
            get {
                return this.IsCompleteProperty.Value;
            }
            set {
                this.IsCompleteProperty.Value = value;
            }
        }
        
        public virtual bool IsARGame {
            get {
                return this.IsARGameProperty.Value;
            }
            set {
                this.IsARGameProperty.Value = value;
            }
        }
        
        public virtual bool IsSignet {
            get {
                return this.IsSignetProperty.Value;
            }
            set {
                this.IsSignetProperty.Value = value;
            }
        }
        
        public virtual string Name {
            get {
                return this.NameProperty.Value;
            }
            set {
                this.NameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, then creates a new wrapper for each value, passing this view
        /// model and the property name. Calling Bind again replaces every wrapper instance.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this._EnableProperty = new P<bool>(this, "Enable");
            this._PlaceIdProperty = new P<int>(this, "PlaceId");
            this._IsCompleteProperty = new P<bool>(this, "IsComplete");
            this._IsARGameProperty = new P<bool>(this, "IsARGame");
            this._IsSignetProperty = new P<bool>(this, "IsSignet");
            this._NameProperty = new P<string>(this, "Name");
        }
        
        /// <summary>
        /// Restores the six values in the same order and under the same keys that Write uses. Each
        /// assignment goes through a plain-value setter, so Bind must already have run.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.Enable = stream.DeserializeBool("Enable");
            this.PlaceId = stream.DeserializeInt("PlaceId");
            this.IsComplete = stream.DeserializeBool("IsComplete");
            this.IsARGame = stream.DeserializeBool("IsARGame");
            this.IsSignet = stream.DeserializeBool("IsSignet");
            this.Name = stream.DeserializeString("Name");
        }
        
        /// <summary>
        /// Writes base state first, then the six values; Read looks them up by these same keys, so
        /// a key changed here must change there too.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("Enable", this.Enable);
            stream.SerializeInt("PlaceId", this.PlaceId);
            stream.SerializeBool("IsComplete", this.IsComplete);
            stream.SerializeBool("IsARGame", this.IsARGame);
            stream.SerializeBool("IsSignet", this.IsSignet);
            stream.SerializeString("Name", this.Name);
        }
        
        /// <summary>
        /// Adds no commands of its own; the list holds only what the base class supplies.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Registers the six wrappers in Bind order, each with the same four false flags. It reads
        /// the backing fields directly, so before Bind every entry would carry null.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_EnableProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_PlaceIdProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_IsCompleteProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_IsARGameProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_IsSignetProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_NameProperty
                            , false
                            , false
                            , false
                            , false));
        }
    }
}
