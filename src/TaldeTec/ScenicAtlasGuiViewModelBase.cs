/*
 * Holds the state for a list of atlas pictures: a LikeSum text, an IsLike flag, a collection of
 * AtlasItemViewModel entries, and GetAtlas and Like commands. Bind creates the property objects,
 * the collection and both signals, so it must run before any wrapper, Execute method or AtlasItems
 * access. Read and Write always handle LikeSum and IsLike. They handle the item collection only
 * when the stream's DeepSerialize is set.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using TaldeTec;


namespace TaldeTec
{
    public class ScenicAtlasGuiViewModelBase : ViewModel {
        /// <summary>
        /// LikeSum is held and serialized as a string, not a number.
        /// </summary>
        private P<string> _LikeSumProperty;
    
        private P<bool> _IsLikeProperty;
    
        /// <summary>
        /// Created in Bind and null before then, so a deep Read before Bind would throw at Clear.
        /// </summary>
        private ModelCollection<AtlasItemViewModel> _AtlasItems;
    
        private Signal<GetAtlasCommand> _GetAtlas;
    
        private Signal<LikeCommand> _Like;
        
        public ScenicAtlasGuiViewModelBase(IEventAggregator aggregator)
               : base(aggregator) {
        }
        
        public virtual P<string> LikeSumProperty {
            get {
                return _LikeSumProperty;
            }
            set {
                _LikeSumProperty = value;
            }
        }
        
        public virtual P<bool> IsLikeProperty {
            get {
                return _IsLikeProperty;
            }
            set {
                _IsLikeProperty = value;
            }
        }
        
        public virtual string LikeSum {
            get {
                return LikeSumProperty.Value;
            }
            set {
                LikeSumProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Forwards to IsLikeProperty.Value; like LikeSum, it throws NullReferenceException before
        /// Bind.
        /// </summary>
        public virtual bool IsLike {
            get {
                return IsLikeProperty.Value;
            }
            set {
                IsLikeProperty.Value = value;
            }
        }
        
        public virtual ModelCollection<AtlasItemViewModel> AtlasItems {
            get {
                return _AtlasItems;
            }
            set {
                _AtlasItems = value;
            }
        }
        
        public virtual Signal<GetAtlasCommand> GetAtlas {
            get {
                return _GetAtlas;
            }
            set {
                _GetAtlas = value;
            }
        }
        
        public virtual Signal<LikeCommand> Like {
            get {
                return _Like;
            }
            set {
                _Like = value;
            }
        }
        
        /// <summary>
        /// Creates bindings between properties and commands and initializes the properties
        /// </summary>
        public override void Bind() {
            base.Bind();
            GetAtlas = new Signal<GetAtlasCommand>(this);
            Like = new Signal<LikeCommand>(this);
            _LikeSumProperty = new P<string>(this, "LikeSum");
            _IsLikeProperty = new P<bool>(this, "IsLike");
            // The collection is built with this view model and the name AtlasItems, the same
            // string used as its stream key.
            _AtlasItems = new ModelCollection<AtlasItemViewModel>(this, "AtlasItems");
        }
        
        public virtual void ExecuteGetAtlas() {
            GetAtlas.OnNext(new GetAtlasCommand());
        }
        
        public virtual void ExecuteLike() {
            // A new LikeCommand is created on each call, and no Sender is set here.
            Like.OnNext(new LikeCommand());
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.LikeSum = stream.DeserializeString("LikeSum");
            this.IsLike = stream.DeserializeBool("IsLike");
            // Only a deep stream touches the items; otherwise the current collection is left as it
            // is.
            if (stream.DeepSerialize) {
                // Clearing first makes the read replace the items rather than append to them. A
                // collection holding 3 items that reads a stream holding 2 ends with those 2, not
                // 5.
                this.AtlasItems.Clear();
                this.AtlasItems.AddRange(stream.DeserializeObjectArray<AtlasItemViewModel>("AtlasItems"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("LikeSum", this.LikeSum);
            stream.SerializeBool("IsLike", this.IsLike);
            // Mirrors Read. A shallow stream gets no AtlasItems key, and reading a shallow stream
            // back leaves the items alone.
            if (stream.DeepSerialize) {
                stream.SerializeArray<AtlasItemViewModel>("AtlasItems", this.AtlasItems);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetAtlas", this.GetAtlas) {ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("Like", this.Like) {ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_LikeSumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsLikeProperty, false, false, false, false));
            // Unlike the scalar entries, the collection is registered with its first two flags set
            // to true.
            list.Add(new ViewModelPropertyInfo(_AtlasItems, true, true, false, false));
        }
    }
    
    /// <summary>
    /// Concrete type that adds no members over the base.
    /// </summary>
    public class ScenicAtlasGuiViewModel : ScenicAtlasGuiViewModelBase {
        
        public ScenicAtlasGuiViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
