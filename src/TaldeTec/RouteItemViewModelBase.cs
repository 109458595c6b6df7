/*
 * A view model for a single route entry with eleven observable properties, including a display
 * name, a selection flag, two textures, a route id, text fields and a float Process. Bind
 * constructs every property object, and the typed accessors such as Name read and write through
 * those objects. Read and Write persist the nine non-texture properties under matching keys and in
 * the same order. Icon and Bg are never serialized. FillProperties registers all eleven properties
 * with the framework, and FillCommands adds no commands.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
namespace TaldeTec
{
    /// <summary>
    /// Generated base class. Extend RouteItemViewModel instead so custom logic survives
    /// regeneration.
    /// </summary>
    public class RouteItemViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Every backing field is null until Bind runs, so any access through the matching value
        /// accessor before then throws NullReferenceException.
        /// </summary>
        private P<string> _NameProperty;
        /// <summary>
        /// Holds the selection state as an observable bool. Views bound to IsChooseProperty see
        /// each assignment to IsChoose.
        /// </summary>
        private P<bool> _IsChooseProperty;
        private P<UnityEngine.Texture2D> _IconProperty;
        /// <summary>
        /// An int route id kept alongside the string and texture data. It is serialized, unlike the
        /// two textures.
        /// </summary>
        private P<int> _RouteIdProperty;
        private P<UnityEngine.Texture2D> _BgProperty;
        private P<string> _IntroProperty;
        private P<string> _RecommendTimeProperty;
        /// <summary>
        /// ProcessShow is a separate string from the float Process. Nothing in this class derives
        /// one from the other, so callers must keep them consistent.
        /// </summary>
        private P<string> _ProcessShowProperty;
        private P<string> _PicNameProperty;
        private P<string> _BrowseProperty;
        /// <summary>
        /// The float progress value. It is serialized with DeserializeFloat and SerializeFloat
        /// under the key "Process".
        /// </summary>
        private P<float> _ProcessProperty;
        
        public RouteItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// The P-typed accessors expose the observable objects that views bind to. Replacing one
        /// through its setter after views have bound leaves those views attached to the old object.
        /// </summary>
        public virtual P<string> NameProperty {
            get {
                return _NameProperty;
            }
            set {
                _NameProperty = value;
            }
        }
        
        public virtual P<bool> IsChooseProperty {
            get {
                return _IsChooseProperty;
            }
            set {
                _IsChooseProperty = value;
            }
        }
        
        public virtual P<UnityEngine.Texture2D> IconProperty {
            get {
                return _IconProperty;
            }
            set {
                _IconProperty = value;
            }
        }
        
        public virtual P<int> RouteIdProperty {
            get {
                return _RouteIdProperty;
            }
            set {
                _RouteIdProperty = value;
            }
        }
        
        public virtual P<UnityEngine.Texture2D> BgProperty {
            get {
                return _BgProperty;
            }
            set {
                _BgProperty = value;
            }
        }
        
        public virtual P<string> IntroProperty {
            get {
                return _IntroProperty;
            }
            set {
                _IntroProperty = value;
            }
        }
        
        public virtual P<string> RecommendTimeProperty {
            get {
                return _RecommendTimeProperty;
            }
            set {
                _RecommendTimeProperty = value;
            }
        }
        
        public virtual P<string> ProcessShowProperty {
            get {
                return _ProcessShowProperty;
            }
            set {
                _ProcessShowProperty = value;
            }
        }
        
        public virtual P<string> PicNameProperty {
            get {
                return _PicNameProperty;
            }
            set {
                _PicNameProperty = value;
            }
        }
        
        public virtual P<string> BrowseProperty {
            get {
                return _BrowseProperty;
            }
            set {
                _BrowseProperty = value;
            }
        }
        
        public virtual P<float> ProcessProperty {
            get {
                return _ProcessProperty;
            }
            set {
                _ProcessProperty = value;
            }
        }
        
        /// <summary>
        /// Each plain accessor wraps Property.Value, so assigning it, for example Name = "Harbor",
        /// notifies any subscribers of NameProperty.
        /// </summary>
        public virtual string Name {
            get {
                return NameProperty.Value;
            }
            set {
                NameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Assigning IsChoose goes through IsChooseProperty.Value, so views bound to it are
        /// notified of selection changes.
        /// </summary>
        public virtual bool IsChoose {
            get {
                return IsChooseProperty.Value;
            }
            set {
                IsChooseProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Icon and Bg hold Texture2D references that exist only in memory. They are never read
        /// from or written to a stream.
        /// </summary>
        public virtual UnityEngine.Texture2D Icon {
            get {
                return IconProperty.Value;
            }
            set {
                IconProperty.Value = value;
            }
        }
        
        /// <summary>
        /// RouteId reads and writes RouteIdProperty.Value. It is restored by Read, so its value
        /// survives serialization.
        /// </summary>
        public virtual int RouteId {
            get {
                return RouteIdProperty.Value;
            }
            set {
                RouteIdProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Texture2D Bg {
            get {
                return BgProperty.Value;
            }
            set {
                BgProperty.Value = value;
            }
        }
        
        public virtual string Intro {
            get {
                return IntroProperty.Value;
            }
            set {
                IntroProperty.Value = value;
            }
        }
        
        public virtual string RecommendTime {
            get {
                return RecommendTimeProperty.Value;
            }
            set {
                RecommendTimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// ProcessShow is independent storage. Setting Process does not update it.
        /// </summary>
        public virtual string ProcessShow {
            get {
                return ProcessShowProperty.Value;
            }
            set {
                ProcessShowProperty.Value = value;
            }
        }
        
        public virtual string PicName {
            get {
                return PicNameProperty.Value;
            }
            set {
                PicNameProperty.Value = value;
            }
        }
        
        public virtual string Browse {
            get {
                return BrowseProperty.Value;
            }
            set {
                BrowseProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Reading Process before Bind fails just like every other accessor here.
        /// </summary>
        public virtual float Process {
            get {
                return ProcessProperty.Value;
            }
            set {
                ProcessProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The base Bind runs first, then all eleven properties are created. The name given to each
        /// P must match the key used in Read and Write.
        /// </summary>
        public override void Bind() {
            base.Bind();
            _NameProperty = new P<string>(this, "Name");
            _IsChooseProperty = new P<bool>(this, "IsChoose");
            _IconProperty = new P<UnityEngine.Texture2D>(this, "Icon");
            _RouteIdProperty = new P<int>(this, "RouteId");
            _BgProperty = new P<UnityEngine.Texture2D>(this, "Bg");
            _IntroProperty = new P<string>(this, "Intro");
            _RecommendTimeProperty = new P<string>(this, "RecommendTime");
            _ProcessShowProperty = new P<string>(this, "ProcessShow");
            _PicNameProperty = new P<string>(this, "PicName");
            _BrowseProperty = new P<string>(this, "Browse");
            _ProcessProperty = new P<float>(this, "Process");
        }
        
        /// <summary>
        /// Read fills the properties through the plain accessors, so Bind must already have run and
        /// each assignment raises change notifications. A stream written by Write gives back Name,
        /// IsChoose, RouteId, the five text fields and Process.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.Name = stream.DeserializeString("Name");
            this.IsChoose = stream.DeserializeBool("IsChoose");
            this.RouteId = stream.DeserializeInt("RouteId");
            this.Intro = stream.DeserializeString("Intro");
            this.RecommendTime = stream.DeserializeString("RecommendTime");
            this.ProcessShow = stream.DeserializeString("ProcessShow");
            this.PicName = stream.DeserializeString("PicName");
            this.Browse = stream.DeserializeString("Browse");
            this.Process = stream.DeserializeFloat("Process");
        }
        
        /// <summary>
        /// Writes nine keys in the same order Read consumes them. Icon and Bg are skipped because
        /// there is no texture serialization here.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("Name", Name);
            stream.SerializeBool("IsChoose", IsChoose);
            stream.SerializeInt("RouteId", RouteId);
            stream.SerializeString("Intro", Intro);
            stream.SerializeString("RecommendTime", RecommendTime);
            stream.SerializeString("ProcessShow", ProcessShow);
            stream.SerializeString("PicName", PicName);
            stream.SerializeString("Browse", Browse);
            stream.SerializeFloat("Process", Process);
        }
        
        /// <summary>
        /// This view model exposes no commands of its own, so only the base entries are added.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Registers all eleven properties, the textures included, with every flag false. This is
        /// how the framework discovers them by name.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsChooseProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RouteIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BgProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IntroProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RecommendTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ProcessShowProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PicNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BrowseProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ProcessProperty, false, false, false, false));
        }
    }
}
