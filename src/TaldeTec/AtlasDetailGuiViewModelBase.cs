/*
 * Holds the data an AtlasDetailViewBase binds to: Sum and PlaceName texts, a PlaceId number, a
 * Picture texture, and GetAtlas and Save commands. Bind creates the property objects and signals.
 * Every wrapper property and Execute method goes through them, so Bind must run before any of
 * these are used. Read and Write move Sum, PlaceId and PlaceName through the stream under matching
 * keys and leave Picture out. FillCommands and FillProperties report the same two signals and four
 * property objects to the base class.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using TaldeTec;


namespace TaldeTec
{
    public class AtlasDetailGuiViewModelBase : ViewModel {
        private P<string> _SumProperty;
    
        private P<int> _PlaceIdProperty;
    
        private P<string> _PlaceNameProperty;
    
        /// <summary>
        /// Read and Write in this class do not touch this texture, so it exists only in memory.
        /// </summary>
        private P<Texture2D> _PictureProperty;
    
        private Signal<GetAtlasCommand> _GetAtlas;
    
        private Signal<SaveCommand> _Save;
        
        public AtlasDetailGuiViewModelBase(IEventAggregator aggregator)
               : base(aggregator) {
        }
        
        public virtual P<string> SumProperty {
            get {
                return _SumProperty;
            }
            set {
                _SumProperty = value;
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
        
        public virtual P<string> PlaceNameProperty {
            get {
                return _PlaceNameProperty;
            }
            set {
                _PlaceNameProperty = value;
            }
        }
        
        public virtual P<Texture2D> PictureProperty {
            get {
                return _PictureProperty;
            }
            set {
                _PictureProperty = value;
            }
        }
        
        /// <summary>
        /// Forwards to SumProperty.Value. Before Bind that object is null, so both get and set
        /// throw NullReferenceException. The same holds for PlaceId, PlaceName and Picture below.
        /// </summary>
        public virtual string Sum {
            get {
                return SumProperty.Value;
            }
            set {
                SumProperty.Value = value;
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
        
        public virtual string PlaceName {
            get {
                return PlaceNameProperty.Value;
            }
            set {
                PlaceNameProperty.Value = value;
            }
        }
        
        public virtual Texture2D Picture {
            get {
                return PictureProperty.Value;
            }
            set {
                PictureProperty.Value = value;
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
        
        public virtual Signal<SaveCommand> Save {
            get {
                return _Save;
            }
            set {
                _Save = value;
            }
        }
        
        /// <summary>
        /// Creates bindings between properties and commands and initializes the properties
        /// </summary>
        public override void Bind() {
            // The base Bind runs first, then the two signals and four property objects are
            // created. Each property object gets the same name that Read and Write use as its
            // stream key; Picture has a name but no key.
            base.Bind();
            GetAtlas = new Signal<GetAtlasCommand>(this);
            Save = new Signal<SaveCommand>(this);
            _SumProperty = new P<string>(this, "Sum");
            _PlaceIdProperty = new P<int>(this, "PlaceId");
            _PlaceNameProperty = new P<string>(this, "PlaceName");
            _PictureProperty = new P<Texture2D>(this, "Picture");
        }
        
        public virtual void ExecuteGetAtlas() {
            // The command is created here without setting Sender, whereas the view's
            // ExecuteGetAtlas fills Sender in.
            GetAtlas.OnNext(new GetAtlasCommand());
        }
        
        public virtual void ExecuteSave() {
            Save.OnNext(new SaveCommand());
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            // Values come back through the wrapper setters, so Bind must already have run. Keys
            // match Write, and Picture is not restored, so it keeps whatever texture it held
            // before.
            base.Read(stream);
            this.Sum = stream.DeserializeString("Sum");
            this.PlaceId = stream.DeserializeInt("PlaceId");
            this.PlaceName = stream.DeserializeString("PlaceName");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            // Keys and order mirror Read. Renaming a key here requires the same change there.
            stream.SerializeString("Sum", this.Sum);
            stream.SerializeInt("PlaceId", this.PlaceId);
            stream.SerializeString("PlaceName", this.PlaceName);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // ParameterType typeof(void) lists both commands with no parameter type.
            list.Add(new ViewModelCommandInfo("GetAtlas", this.GetAtlas) {ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("Save", this.Save) {ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // All four scalar properties are registered with four false flags. The collection
            // entry in ScenicAtlasGuiViewModelBase sets its first two flags to true instead.
            list.Add(new ViewModelPropertyInfo(_SumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlaceIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlaceNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PictureProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// Adds nothing to the base. AtlasDetailViewBase names this type in ViewModelType and casts to
    /// it, so members added here are what the view sees through AtlasDetailGui.
    /// </summary>
    public class AtlasDetailGuiViewModel : AtlasDetailGuiViewModelBase {
        
        public AtlasDetailGuiViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
