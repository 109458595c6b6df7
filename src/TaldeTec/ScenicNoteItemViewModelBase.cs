/*
 * Holds one scenic note item as nine wrapper fields plus one command, Like. Each value is exposed
 * both as its wrapper and as a plain value that forwards to the wrapper's Value. Bind creates the
 * Like signal first and then every wrapper, so the plain-value accessors, Read and Write depend on
 * Bind having run. Read and Write carry eight values through an ISerializerStream under matching
 * keys; neither Icon nor Like is serialized. FillCommands reports Like under the name "Like", and
 * FillProperties reports all nine wrappers.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using TaldeTec;


namespace TaldeTec {
    public class ScenicNoteItemViewModelBase : ViewModel {
        
        /// <summary>
        /// Backs Icon, which Read and Write both skip.
        /// </summary>
        private P<Texture2D> _IconProperty;
        
        /// <summary>
        /// Backs IsPlace, the first value read and written after the base state.
        /// </summary>
        private P<bool> _IsPlaceProperty;
        
        /// <summary>
        /// Backs Time, held as text rather than a time value.
        /// </summary>
        private P<string> _TimeProperty;
        
        /// <summary>
        /// Backs Content; null until Bind.
        /// </summary>
        private P<string> _ContentProperty;
        
        /// <summary>
        /// Backs PlaceLable, a name spelled the same way in Bind, Read and Write.
        /// </summary>
        private P<string> _PlaceLableProperty;
        
        /// <summary>
        /// Backs LoveCount, held as a string, so a count such as 25 is stored as "25".
        /// </summary>
        private P<string> _LoveCountProperty;
        
        /// <summary>
        /// Backs Name; null until Bind.
        /// </summary>
        private P<string> _NameProperty;
        
        /// <summary>
        /// Backs IsLove, a bool kept separate from the LoveCount text; nothing in this class
        /// updates one when the other changes.
        /// </summary>
        private P<bool> _IsLoveProperty;
        
        /// <summary>
        /// Backs PlaceId, the only int value serialized here.
        /// </summary>
        private P<int> _PlaceIdProperty;
        
        /// <summary>
        /// Holds the Like signal; it stays null until Bind creates it with this view model.
        /// </summary>
        private Signal<LikeCommand> _Like;
        
        public ScenicNoteItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<Texture2D> IconProperty {
            get {
                return this._IconProperty;
            }
            set {
                this._IconProperty = value;
            }
        }
        
        public virtual P<bool> IsPlaceProperty {
            get {
                return this._IsPlaceProperty;
            }
            set {
                this._IsPlaceProperty = value;
            }
        }
        
        public virtual P<string> TimeProperty {
            get {
                return this._TimeProperty;
            }
            set {
                this._TimeProperty = value;
            }
        }
        
        public virtual P<string> ContentProperty {
            get {
                return this._ContentProperty;
            }
            set {
                this._ContentProperty = value;
            }
        }
        
        public virtual P<string> PlaceLableProperty {
            get {
                return this._PlaceLableProperty;
            }
            set {
                this._PlaceLableProperty = value;
            }
        }
        
        public virtual P<string> LoveCountProperty {
            get {
                return this._LoveCountProperty;
            }
            set {
                this._LoveCountProperty = value;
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
        
        public virtual P<bool> IsLoveProperty {
            get {
                return this._IsLoveProperty;
            }
            set {
                this._IsLoveProperty = value;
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
        
        /// <summary>
        /// Bind assigns through this setter rather than the field, so an override of the setter
        /// runs during Bind.
        /// </summary>
        public virtual Signal<LikeCommand> Like {
            get {
                return this._Like;
            }
            set {
                this._Like = value;
            }
        }
        
        public virtual Texture2D Icon {
            get {
                // Returns the current Texture2D, which Read never assigns.
                return this.IconProperty.Value;
            }
            set {
                this.IconProperty.Value = value;
            }
        }
        
        public virtual bool IsPlace {
            get {
                return this.IsPlaceProperty.Value;
            }
            set {
                this.IsPlaceProperty.Value = value;
            }
        }
        
        public virtual string Time {
            get {
                return this.TimeProperty.Value;
            }
            set {
                this.TimeProperty.Value = value;
            }
        }
        
        public virtual string Content {
            get {
                return this.ContentProperty.Value;
            }
            set {
                this.ContentProperty.Value = value;
            }
        }
        
        public virtual string PlaceLable {
            get {
                return this.PlaceLableProperty.Value;
            }
            set {
                this.PlaceLableProperty.Value = value;
            }
        }
        
        public virtual string LoveCount {
            // Forwards the LoveCount text; turning it into a number is left to callers.
            get {
                return this.LoveCountProperty.Value;
            }
            set {
                this.LoveCountProperty.Value = value;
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
        
        public virtual bool IsLove {
            // Forwards IsLoveProperty.Value and throws NullReferenceException before Bind.
            get {
                return this.IsLoveProperty.Value;
            }
            set {
                this.IsLoveProperty.Value = value;
            }
        }
        
        public virtual int PlaceId {
            get {
                return this.PlaceIdProperty.Value;
            }
            set {
                this.PlaceIdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, creates the Like signal, then creates one wrapper per value named
        /// after its property. Calling Bind again replaces the signal and every wrapper.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.Like = new Signal<LikeCommand>(this);
            this._IconProperty = new P<Texture2D>(this, "Icon");
            this._IsPlaceProperty = new P<bool>(this, "IsPlace");
            this._TimeProperty = new P<string>(this, "Time");
            this._ContentProperty = new P<string>(this, "Content");
            this._PlaceLableProperty = new P<string>(this, "PlaceLable");
            this._LoveCountProperty = new P<string>(this, "LoveCount");
            this._NameProperty = new P<string>(this, "Name");
            this._IsLoveProperty = new P<bool>(this, "IsLove");
            this._PlaceIdProperty = new P<int>(this, "PlaceId");
        }
        
        /// <summary>
        /// Restores eight values through the plain-value setters, so Bind must have run. Icon and
        /// the Like signal are not read.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.IsPlace = stream.DeserializeBool("IsPlace");
            this.Time = stream.DeserializeString("Time");
            this.Content = stream.DeserializeString("Content");
            this.PlaceLable = stream.DeserializeString("PlaceLable");
            this.LoveCount = stream.DeserializeString("LoveCount");
            this.Name = stream.DeserializeString("Name");
            this.IsLove = stream.DeserializeBool("IsLove");
            // PlaceId is the last value read, as an int, matching the final SerializeInt in Write.
            this.PlaceId = stream.DeserializeInt("PlaceId");
        }
        
        /// <summary>
        /// Writes base state, then the same eight values in the order and under the keys Read uses.
        /// Icon and Like are left out.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("IsPlace", this.IsPlace);
            stream.SerializeString("Time", this.Time);
            stream.SerializeString("Content", this.Content);
            stream.SerializeString("PlaceLable", this.PlaceLable);
            stream.SerializeString("LoveCount", this.LoveCount);
            stream.SerializeString("Name", this.Name);
            stream.SerializeBool("IsLove", this.IsLove);
            stream.SerializeInt("PlaceId", this.PlaceId);
        }
        
        /// <summary>
        /// Adds the base commands, then Like. Because it reads this.Like, the entry carries null if
        /// this runs before Bind.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // ParameterType is typeof(void), so this command is registered as taking no argument.
            list.Add(new ViewModelCommandInfo("Like", this.Like) {ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Registers all nine wrappers in Bind order, Icon included, each with the same four false
        /// flags. Before Bind, the fields are null.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_IconProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_IsPlaceProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_TimeProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_ContentProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_PlaceLableProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_LoveCountProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_NameProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_IsLoveProperty
                            , false
                            , false
                            , false
                            , false));
            // PlaceId closes the list, in the same position it holds in Bind, Read and Write.
            list.Add(new ViewModelPropertyInfo(_PlaceIdProperty
                            , false
                            , false
                            , false
                            , false));
        }
    }
}
