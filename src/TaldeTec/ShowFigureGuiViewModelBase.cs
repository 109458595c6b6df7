/*
 * Keeps ten observable values and a GetFigure command signal for a view model: eight values are
 * strings and two are ints. Bind creates every P property and the signal. The plain properties
 * read and write through them, so none of them work before Bind. Read and Write move the same ten
 * values by name through an ISerializerStream. FillCommands and FillProperties describe the signal
 * and the properties to the framework. ShowFigureGuiViewModel derives from this class and only
 * forwards the event aggregator.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;

namespace TaldeTec {
    public class ShowFigureGuiViewModelBase : ViewModel {
        /// <summary>
        /// Backing observables for the properties below; all stay null until Bind assigns them.
        /// </summary>
        private P<string> _InfoNameProperty;
        private P<string> _SmallIconProperty;
        private P<string> _ShareDatePosProperty;
        private P<string> _IntroduceProperty;
        private P<string> _NameProperty;
        private P<string> _BriefProperty;
        private P<string> _IconNameProperty;
        private P<string> _ShareImageProperty;
        private P<int> _FigureIdProperty;
        private P<int> _FigureTypeProperty;
        /// <summary>
        /// Command stream for GetFigure, created in Bind along with the properties.
        /// </summary>
        private Signal<GetFigureCommand> _GetFigure;
/// <summary>
/// Only forwards the aggregator; the properties and the signal stay null here and are created later
/// in Bind.
/// </summary>
public ShowFigureGuiViewModelBase (IEventAggregator aggregator) : 
                base(aggregator) {
        }
        /// <summary>
        /// Exposes the observable itself. The setter swaps the whole P instance rather than its
        /// value, so a value change belongs on the plain InfoName property instead. Each
        /// ...Property accessor below behaves the same way.
        /// </summary>
        public virtual P<string> InfoNameProperty {
            get {
                return _InfoNameProperty;
            }
            set {
                _InfoNameProperty = value;
            }
        }
        
        public virtual P<string> SmallIconProperty {
            get {
                return _SmallIconProperty;
            }
            set {
                _SmallIconProperty = value;
            }
        }
        
        public virtual P<string> ShareDatePosProperty {
            get {
                return _ShareDatePosProperty;
            }
            set {
                _ShareDatePosProperty = value;
            }
        }
        
        public virtual P<string> IntroduceProperty {
            get {
                return _IntroduceProperty;
            }
            set {
                _IntroduceProperty = value;
            }
        }
        
        public virtual P<string> NameProperty {
            get {
                return _NameProperty;
            }
            set {
                _NameProperty = value;
            }
        }
        
        public virtual P<string> BriefProperty {
            get {
                return _BriefProperty;
            }
            set {
                _BriefProperty = value;
            }
        }
        
        public virtual P<string> IconNameProperty {
            get {
                return _IconNameProperty;
            }
            set {
                _IconNameProperty = value;
            }
        }
        
        public virtual P<string> ShareImageProperty {
            get {
                return _ShareImageProperty;
            }
            set {
                _ShareImageProperty = value;
            }
        }
        
        public virtual P<int> FigureIdProperty {
            get {
                return _FigureIdProperty;
            }
            set {
                _FigureIdProperty = value;
            }
        }
        
        public virtual P<int> FigureTypeProperty {
            get {
                return _FigureTypeProperty;
            }
            set {
                _FigureTypeProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes InfoNameProperty.Value, so using it before Bind dereferences a null
        /// field; the other plain accessors below follow the same pattern for their own P.
        /// </summary>
        public virtual string InfoName {
            get {
                return this.InfoNameProperty.Value;
            }
            set {
               this.InfoNameProperty.Value = value;
            }
        }
        public virtual string SmallIcon {
            get {
                return this.SmallIconProperty.Value;
            }
            set {
               this.SmallIconProperty.Value = value;
            }
        }
        public virtual string ShareDatePos {
            get {
                return this.ShareDatePosProperty.Value;
            }
            set {
               this.ShareDatePosProperty.Value = value;
            }
        }
        public virtual string Introduce {
            get {
                return this.IntroduceProperty.Value;
            }
            set {
               this.IntroduceProperty.Value = value;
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
        public virtual string Brief {
            get {
                return this.BriefProperty.Value;
            }
            set {
               this.BriefProperty.Value = value;
            }
        }
        public virtual string IconName {
            get {
                return this.IconNameProperty.Value;
            }
            set {
               this.IconNameProperty.Value = value;
            }
        }
        public virtual string ShareImage {
            get {
                return this.ShareImageProperty.Value;
            }
            set {
               this.ShareImageProperty.Value = value;
            }
        }
        public virtual int FigureId {
            get {
                return this.FigureIdProperty.Value;
            }
            set {
               this.FigureIdProperty.Value = value;
            }
        }
        public virtual int FigureType {
            get {
                return this.FigureTypeProperty.Value;
            }
            set {
               this.FigureTypeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Settable so that Bind can install the signal; ExecuteGetFigure publishes on whatever
        /// instance is stored here at call time.
        /// </summary>
        public virtual Signal<GetFigureCommand> GetFigure {
            get {
                return _GetFigure;
            }
            set {
                _GetFigure = value;
            }
        }
        /// <summary>
        /// Base binding runs first, then the signal and all ten properties are created. Each P gets
        /// the same name string that Read and Write use as its key, e.g. "FigureId". Calling Bind
        /// again replaces every instance, and the values held in the old ones are lost.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.GetFigure = new Signal<GetFigureCommand>(this);
            _InfoNameProperty = new P<string>(this, "InfoName");
            _SmallIconProperty = new P<string>(this, "SmallIcon");
            _ShareDatePosProperty = new P<string>(this, "ShareDatePos");
            _IntroduceProperty = new P<string>(this, "Introduce");
            _NameProperty = new P<string>(this, "Name");
            _BriefProperty = new P<string>(this, "Brief");
            _IconNameProperty = new P<string>(this, "IconName");
            _ShareImageProperty = new P<string>(this, "ShareImage");
            _FigureIdProperty = new P<int>(this, "FigureId");
            _FigureTypeProperty = new P<int>(this, "FigureType");
        }
        /// <summary>
        /// Only Argument is filled in; the signal sets Sender to this view model.
        /// </summary>
        public virtual void ExecuteGetFigure(int argument) {
            // The int passed here matches the parameter type that FillCommands registers for
            // GetFigure.
            this.GetFigure.OnNext(new GetFigureCommand() {
                Argument = argument
            });
        }
        /// <summary>
        /// Restores the ten values by key after the base state. It assigns through the plain
        /// properties, so Bind must already have created the P fields, and each assignment sets
        /// that observable's value.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.InfoName = stream.DeserializeString("InfoName");
            this.SmallIcon = stream.DeserializeString("SmallIcon");
            this.ShareDatePos = stream.DeserializeString("ShareDatePos");
            this.Introduce = stream.DeserializeString("Introduce");
            this.Name = stream.DeserializeString("Name");
            this.Brief = stream.DeserializeString("Brief");
            this.IconName = stream.DeserializeString("IconName");
            this.ShareImage = stream.DeserializeString("ShareImage");
            this.FigureId = stream.DeserializeInt("FigureId");
            this.FigureType = stream.DeserializeInt("FigureType");
        }
        /// <summary>
        /// Writes the same keys that Read expects, e.g. a FigureId of 7 is stored under "FigureId"
        /// and comes back through DeserializeInt("FigureId"). A key renamed here must also be
        /// renamed in Read, or that value stops round-tripping.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("InfoName", this.InfoName);
            stream.SerializeString("SmallIcon", this.SmallIcon);
            stream.SerializeString("ShareDatePos", this.ShareDatePos);
            stream.SerializeString("Introduce", this.Introduce);
            stream.SerializeString("Name", this.Name);
            stream.SerializeString("Brief", this.Brief);
            stream.SerializeString("IconName", this.IconName);
            stream.SerializeString("ShareImage", this.ShareImage);
            stream.SerializeInt("FigureId", this.FigureId);
            stream.SerializeInt("FigureType", this.FigureType);
        }
        /// <summary>
        /// Registers GetFigure under its name with int as the parameter type, matching the argument
        /// of ExecuteGetFigure(int).
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetFigure", GetFigure) { ParameterType = typeof(int) });
        }
        /// <summary>
        /// Lists the ten P fields with all four flags false. A new property needs an entry here as
        /// well as in Bind, Read and Write, so that it is created, listed and serialized.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_InfoNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SmallIconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ShareDatePosProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IntroduceProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BriefProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IconNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ShareImageProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FigureIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FigureTypeProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// Adds no members; constructing it gives the base behaviour with the supplied aggregator.
    /// </summary>
    public class ShowFigureGuiViewModel : ShowFigureGuiViewModelBase {
        public ShowFigureGuiViewModel (IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
