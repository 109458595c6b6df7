/*
 * Holds the bindable state of one recommended place: a name, an icon texture, an enable flag and
 * an integer id, plus one argument-free GotoMainGui command. Each value lives in a P<T> wrapper
 * that Bind creates, and plain properties such as PlaceName read and write that wrapper's Value.
 * Bind must therefore run before any of them, Read, Write or ExecuteGotoMainGui is used. Read and
 * Write carry the name, flag and id under string keys, and the icon is not part of the stream.
 * FillCommands and FillProperties report the command and the four wrappers to the uFrame base
 * class.
 */
namespace TaldeTec {
    
    
    public partial class RecommendPlaceViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Backing field for the name wrapper, null until Bind assigns it. FillProperties reads
        /// this field directly, so a wrapper swapped in through the PlaceNameProperty setter is the
        /// one that gets listed.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _PlaceNameProperty;
        
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _IconProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _EnableProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _PlaceIdProperty;
        
        private uFrame.MVVM.ViewModels.Signal<GotoMainGuiCommand> _GotoMainGui;
        
        public RecommendPlaceViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> PlaceNameProperty {
            get {
                return _PlaceNameProperty;
            }
            set {
                _PlaceNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> IconProperty {
            get {
                return _IconProperty;
            }
            set {
                _IconProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> EnableProperty {
            get {
                return _EnableProperty;
            }
            set {
                _EnableProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> PlaceIdProperty {
            get {
                return _PlaceIdProperty;
            }
            set {
                _PlaceIdProperty = value;
            }
        }
        
        /// <summary>
        /// Shortcut to PlaceNameProperty.Value; it throws NullReferenceException if used before
        /// Bind, because the wrapper field is still null.
        /// </summary>
        public virtual string PlaceName {
            get {
                return PlaceNameProperty.Value;
            }
            set {
                PlaceNameProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Texture2D Icon {
            get {
                return IconProperty.Value;
            }
            set {
                IconProperty.Value = value;
            }
        }
        
        public virtual bool Enable {
            get {
                return EnableProperty.Value;
            }
            set {
                EnableProperty.Value = value;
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
        
        public virtual uFrame.MVVM.ViewModels.Signal<GotoMainGuiCommand> GotoMainGui {
            get {
                return _GotoMainGui;
            }
            set {
                _GotoMainGui = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, then builds the signal and the wrappers. The name passed to each
        /// P&lt;T&gt; matches the key Read and Write use, for example "PlaceName". The signal goes
        /// through the virtual GotoMainGui setter, while the wrappers are stored straight into
        /// their fields.
        /// </summary>
        public override void Bind() {
            base.Bind();
            GotoMainGui = new uFrame.MVVM.ViewModels.Signal<GotoMainGuiCommand>(this);
            _PlaceNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "PlaceName");
            _IconProperty = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "Icon");
            _EnableProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "Enable");
            _PlaceIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "PlaceId");
        }
        
        /// <summary>
        /// Publishes a new GotoMainGuiCommand on every call; the command is built with no
        /// arguments, matching the typeof(void) parameter type listed in FillCommands.
        /// </summary>
        public virtual void ExecuteGotoMainGui() {
            GotoMainGui.OnNext(new GotoMainGuiCommand());
        }
        
        /// <summary>
        /// Restores the name, enable flag and id through the value properties, so each value goes
        /// into the already-bound wrapper; Icon is left untouched and keeps whatever texture it
        /// held.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            PlaceName = stream.DeserializeString("PlaceName");
            Enable = stream.DeserializeBool("Enable");
            PlaceId = stream.DeserializeInt("PlaceId");
        }
        
        /// <summary>
        /// Writes the same three keys Read expects, in the same order; renaming a key on only one
        /// side would make the two disagree.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("PlaceName", PlaceName);
            stream.SerializeBool("Enable", Enable);
            stream.SerializeInt("PlaceId", PlaceId);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GotoMainGui", GotoMainGui) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // All four wrappers are listed with every flag false, unlike the collections in the
            // route view models, which pass true for the first two.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PlaceNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IconProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_EnableProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PlaceIdProperty, false, false, false, false));
        }
    }
}
