/*
 * Holds the ExploreEventMain state as three observable properties and a RefreshEvent signal,
 * exposes plain value accessors over them, and serializes the three values under fixed keys. Bind
 * creates the property and signal objects, so it has to run before any accessor, Read or Write
 * touches them. FillCommands and FillProperties describe the same members to the framework by
 * name.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.ECS;
using Invert.uFrame.ECS;
namespace TaldeTec
{
    public class ExploreEventMainViewModelBase : ViewModel {
        /// <summary>
        /// Backing observables; they stay null until Bind assigns them.
        /// </summary>
        private P<string> _FreshViewProperty;
        private P<int> _RouteIdProperty;
        private P<int> _ExploreIdProperty;
        private Signal<RefreshEventCommand> _RefreshEvent;
        public ExploreEventMainViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        public virtual P<string> FreshViewProperty {
            get {
                return this._FreshViewProperty;
            }
            set {
                this._FreshViewProperty = value;
            }
        }
        public virtual P<int> RouteIdProperty {
            get {
                return this._RouteIdProperty;
            }
            set {
                this._RouteIdProperty = value;
            }
        }
        public virtual P<int> ExploreIdProperty {
            get {
                return this._ExploreIdProperty;
            }
            set {
                this._ExploreIdProperty = value;
            }
        }
        /// <summary>
        /// The value accessors read and write through the P wrappers, so they throw a
        /// NullReferenceException if called before Bind.
        /// </summary>
        public virtual string FreshView {
            get {
                return this.FreshViewProperty.Value;
            }
            set {
                this.FreshViewProperty.Value = value;
            }
        }
        public virtual int RouteId {
            get {
                return this.RouteIdProperty.Value;
            }
            set {
                this.RouteIdProperty.Value = value;
            }
        }
        public virtual int ExploreId {
            get {
                return this.ExploreIdProperty.Value;
            }
            set {
                this.ExploreIdProperty.Value = value;
            }
        }
        public virtual Signal<RefreshEventCommand> RefreshEvent {
            get {
                return this._RefreshEvent;
            }
            set {
                this._RefreshEvent = value;
            }
        }
        public override void Bind() {
            base.Bind();
            this.RefreshEvent = new Signal<RefreshEventCommand>(this);
            // The names passed here match the serialization keys used in Read and Write.
            this._FreshViewProperty = new P<string>(this, "FreshView");
            this._RouteIdProperty = new P<int>(this, "RouteId");
            this._ExploreIdProperty = new P<int>(this, "ExploreId");
        }
        public virtual void ExecuteRefreshEvent() {
            // Sender is left unset here; the signal sets it to this view model.
            this.RefreshEvent.OnNext(new RefreshEventCommand());
        }
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Assigns through the value setters, so the P objects must already exist. Keys and
            // order mirror Write.
            this.FreshView = stream.DeserializeString("FreshView");
            this.RouteId = stream.DeserializeInt("RouteId");
            this.ExploreId = stream.DeserializeInt("ExploreId");
        }
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            // Writes FreshView as a string and the two ids as ints under the keys Read expects;
            // for example, a RouteId of 3 is stored under "RouteId".
            stream.SerializeString("FreshView", this.FreshView);
            stream.SerializeInt("RouteId", this.RouteId);
            stream.SerializeInt("ExploreId", this.ExploreId);
        }
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // RefreshEvent takes no argument, hence ParameterType void.
            list.Add(new ViewModelCommandInfo("RefreshEvent", RefreshEvent){
                        ParameterType = typeof(void)});
        }
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // All three properties are registered with the same four false flags.
            list.Add(new ViewModelPropertyInfo(this._FreshViewProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._RouteIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ExploreIdProperty, false, false, false, false));
        }
    }
}
