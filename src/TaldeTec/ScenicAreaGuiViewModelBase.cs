using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using TaldeTec;


namespace TaldeTec
{
    /// <summary>
    /// Bind, Read, Write and FillProperties each name the members one by one. Adding or removing a
    /// property means editing each of them that applies; a texture, for example, goes in Bind and
    /// FillProperties but not in Read or Write.
    /// </summary>
    public class ScenicAreaGuiViewModelBase : ViewModel {
        private P<string> _LocationProperty;
    
        private P<string> _CopyrightProperty;
    
        private P<string> _OpenTimeProperty;
    
        /// <summary>
        /// Icon, Logo, ScenicPicture1 and ScenicPicture2 are textures that this class keeps only in
        /// memory.
        /// </summary>
        private P<Texture2D> _IconProperty;
    
        /// <summary>
        /// VideoUrl is a plain string, and nothing here checks its format.
        /// </summary>
        private P<string> _VideoUrlProperty;
    
        private P<Texture2D> _LogoProperty;
    
        private P<string> _PresentationProperty;
    
        private P<string> _ScenicNameProperty;
    
        private P<Texture2D> _ScenicPicture1Property;
    
        private P<Texture2D> _ScenicPicture2Property;
    
        /// <summary>
        /// The view model's only command; it stays null until Bind assigns it.
        /// </summary>
        private Signal<GetScenicAreaCommand> _GetScenicArea;
        
        public ScenicAreaGuiViewModelBase(IEventAggregator aggregator)
               : base(aggregator) {
        }
        
        public virtual P<string> LocationProperty {
            get {
                return _LocationProperty;
            }
            set {
                _LocationProperty = value;
            }
        }
        
        public virtual P<string> CopyrightProperty {
            get {
                return _CopyrightProperty;
            }
            set {
                _CopyrightProperty = value;
            }
        }
        
        public virtual P<string> OpenTimeProperty {
            get {
                return _OpenTimeProperty;
            }
            set {
                _OpenTimeProperty = value;
            }
        }
        
        public virtual P<Texture2D> IconProperty {
            get {
                return _IconProperty;
            }
            set {
                _IconProperty = value;
            }
        }
        
        public virtual P<string> VideoUrlProperty {
            get {
                return _VideoUrlProperty;
            }
            set {
                _VideoUrlProperty = value;
            }
        }
        
        public virtual P<Texture2D> LogoProperty {
            get {
                return _LogoProperty;
            }
            set {
                _LogoProperty = value;
            }
        }
        
        public virtual P<string> PresentationProperty {
            get {
                return _PresentationProperty;
            }
            set {
                _PresentationProperty = value;
            }
        }
        
        public virtual P<string> ScenicNameProperty {
            get {
                return _ScenicNameProperty;
            }
            set {
                _ScenicNameProperty = value;
            }
        }
        
        public virtual P<Texture2D> ScenicPicture1Property {
            get {
                return _ScenicPicture1Property;
            }
            set {
                _ScenicPicture1Property = value;
            }
        }
        
        public virtual P<Texture2D> ScenicPicture2Property {
            get {
                return _ScenicPicture2Property;
            }
            set {
                _ScenicPicture2Property = value;
            }
        }
        
        /// <summary>
        /// Each wrapper below forwards to the Value of its property object. Before Bind that object
        /// is null, so both get and set throw NullReferenceException.
        /// </summary>
        public virtual string Location {
            get {
                return LocationProperty.Value;
            }
            set {
                LocationProperty.Value = value;
            }
        }
        
        public virtual string Copyright {
            get {
                return CopyrightProperty.Value;
            }
            set {
                CopyrightProperty.Value = value;
            }
        }
        
        public virtual string OpenTime {
            get {
                return OpenTimeProperty.Value;
            }
            set {
                OpenTimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Texture wrappers such as this one can be set from code, but Read never restores them.
        /// </summary>
        public virtual Texture2D Icon {
            get {
                return IconProperty.Value;
            }
            set {
                IconProperty.Value = value;
            }
        }
        
        public virtual string VideoUrl {
            get {
                return VideoUrlProperty.Value;
            }
            set {
                VideoUrlProperty.Value = value;
            }
        }
        
        public virtual Texture2D Logo {
            get {
                return LogoProperty.Value;
            }
            set {
                LogoProperty.Value = value;
            }
        }
        
        public virtual string Presentation {
            get {
                return PresentationProperty.Value;
            }
            set {
                PresentationProperty.Value = value;
            }
        }
        
        public virtual string ScenicName {
            get {
                return ScenicNameProperty.Value;
            }
            set {
                ScenicNameProperty.Value = value;
            }
        }
        
        public virtual Texture2D ScenicPicture1 {
            get {
                return ScenicPicture1Property.Value;
            }
            set {
                ScenicPicture1Property.Value = value;
            }
        }
        
        public virtual Texture2D ScenicPicture2 {
            get {
                return ScenicPicture2Property.Value;
            }
            set {
                ScenicPicture2Property.Value = value;
            }
        }
        
        public virtual Signal<GetScenicAreaCommand> GetScenicArea {
            get {
                return _GetScenicArea;
            }
            set {
                _GetScenicArea = value;
            }
        }
        
        /// <summary>
        /// Creates bindings between properties and commands and initializes the properties
        /// </summary>
        public override void Bind() {
            // The base Bind runs before the signal and ten property objects are created. Each
            // property's name equals the key Read and Write use for it; the four textures have
            // names but no keys.
            base.Bind();
            GetScenicArea = new Signal<GetScenicAreaCommand>(this);
            _LocationProperty = new P<string>(this, "Location");
            _CopyrightProperty = new P<string>(this, "Copyright");
            _OpenTimeProperty = new P<string>(this, "OpenTime");
            _IconProperty = new P<Texture2D>(this, "Icon");
            _VideoUrlProperty = new P<string>(this, "VideoUrl");
            _LogoProperty = new P<Texture2D>(this, "Logo");
            _PresentationProperty = new P<string>(this, "Presentation");
            _ScenicNameProperty = new P<string>(this, "ScenicName");
            _ScenicPicture1Property = new P<Texture2D>(this, "ScenicPicture1");
            _ScenicPicture2Property = new P<Texture2D>(this, "ScenicPicture2");
        }
        
        /// <summary>
        /// The command is sent without a Sender; the signal sets it to this view model.
        /// </summary>
        public virtual void ExecuteGetScenicArea() {
            GetScenicArea.OnNext(new GetScenicAreaCommand());
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            // Keys and order match Write. Icon, Logo, ScenicPicture1 and ScenicPicture2 are not
            // read, so a view model whose Logo was set before Read still holds that Logo
            // afterwards.
            this.Location = stream.DeserializeString("Location");
            this.Copyright = stream.DeserializeString("Copyright");
            this.OpenTime = stream.DeserializeString("OpenTime");
            this.VideoUrl = stream.DeserializeString("VideoUrl");
            this.Presentation = stream.DeserializeString("Presentation");
            this.ScenicName = stream.DeserializeString("ScenicName");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            // Writes the six strings in the order and under the keys Read expects. Renaming a key
            // here requires the same change in Read.
            stream.SerializeString("Location", this.Location);
            stream.SerializeString("Copyright", this.Copyright);
            stream.SerializeString("OpenTime", this.OpenTime);
            stream.SerializeString("VideoUrl", this.VideoUrl);
            stream.SerializeString("Presentation", this.Presentation);
            stream.SerializeString("ScenicName", this.ScenicName);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // typeof(void) lists GetScenicArea with no parameter type.
            list.Add(new ViewModelCommandInfo("GetScenicArea", this.GetScenicArea) {ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // All ten property objects, textures included, are listed in the order Bind creates
            // them, each with four false flags.
            list.Add(new ViewModelPropertyInfo(_LocationProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CopyrightProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_OpenTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_VideoUrlProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LogoProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PresentationProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ScenicNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ScenicPicture1Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ScenicPicture2Property, false, false, false, false));
        }
    }
    
    /// <summary>
    /// Concrete type that adds no members over the base.
    /// </summary>
    public class ScenicAreaGuiViewModel : ScenicAreaGuiViewModelBase {
        
        public ScenicAreaGuiViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
