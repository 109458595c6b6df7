/*
 * Holds one picture entry: an index, a texture and a place id, plus a ClickPicture command. Bind
 * creates the three property objects and the signal that the wrappers and ExecuteClickPicture go
 * through, so it must run first. Read and Write store only PictureIndex and PlaceId and keep
 * AtlasPicture out of the stream. ScenicAtlasGuiViewModelBase holds these entries in its
 * AtlasItems collection and writes them as an object array when the stream is deep.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using TaldeTec;


namespace TaldeTec
{
    public class AtlasItemViewModelBase : ViewModel {
        private P<int> _PictureIndexProperty;
    
        /// <summary>
        /// Neither Read nor Write in this class handles this texture.
        /// </summary>
        private P<Texture2D> _AtlasPictureProperty;
    
        private P<int> _PlaceIdProperty;
    
        private Signal<ClickPictureCommand> _ClickPicture;
        
        public AtlasItemViewModelBase(IEventAggregator aggregator)
               : base(aggregator) {
        }
        
        public virtual P<int> PictureIndexProperty {
            get {
                return _PictureIndexProperty;
            }
            set {
                _PictureIndexProperty = value;
            }
        }
        
        public virtual P<Texture2D> AtlasPictureProperty {
            get {
                return _AtlasPictureProperty;
            }
            set {
                _AtlasPictureProperty = value;
            }
        }
        
        public virtual P<int> PlaceIdProperty {
            get {
                return _PlaceIdProperty;
            }
            set {
                _PlaceIdProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes go to PictureIndexProperty.Value, which is null until Bind and throws
        /// NullReferenceException before then. AtlasPicture and PlaceId behave the same way.
        /// </summary>
        public virtual int PictureIndex {
            get {
                return PictureIndexProperty.Value;
            }
            set {
                PictureIndexProperty.Value = value;
            }
        }
        
        public virtual Texture2D AtlasPicture {
            get {
                return AtlasPictureProperty.Value;
            }
            set {
                AtlasPictureProperty.Value = value;
            }
        }
        
        public virtual int PlaceId {
            get {
                return PlaceIdProperty.Value;
            }
            set {
                PlaceIdProperty.Value = value;
            }
        }
        
        public virtual Signal<ClickPictureCommand> ClickPicture {
            get {
                return _ClickPicture;
            }
            set {
                _ClickPicture = value;
            }
        }
        
        /// <summary>
        /// Creates bindings between properties and commands and initializes the properties
        /// </summary>
        public override void Bind() {
            base.Bind();
            // Each property object gets the name that Read and Write also use as its key, except
            // AtlasPicture, which has no key.
            ClickPicture = new Signal<ClickPictureCommand>(this);
            _PictureIndexProperty = new P<int>(this, "PictureIndex");
            _AtlasPictureProperty = new P<Texture2D>(this, "AtlasPicture");
            _PlaceIdProperty = new P<int>(this, "PlaceId");
        }
        
        public virtual void ExecuteClickPicture() {
            // A new ClickPictureCommand is created on each call, and no Sender is set here.
            ClickPicture.OnNext(new ClickPictureCommand());
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            // Restored through the wrapper setters, so Bind must have run. The keys match Write,
            // and AtlasPicture keeps its current value.
            this.PictureIndex = stream.DeserializeInt("PictureIndex");
            this.PlaceId = stream.DeserializeInt("PlaceId");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("PictureIndex", this.PictureIndex);
            stream.SerializeInt("PlaceId", this.PlaceId);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // typeof(void) lists ClickPicture with no parameter type.
            list.Add(new ViewModelCommandInfo("ClickPicture", this.ClickPicture) {ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_PictureIndexProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_AtlasPictureProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlaceIdProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// The concrete element type of ScenicAtlasGuiViewModelBase.AtlasItems; it adds no members.
    /// </summary>
    public class AtlasItemViewModel : AtlasItemViewModelBase {
        
        public AtlasItemViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
