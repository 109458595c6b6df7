/*
 * A view model for a route group with a name, an icon and a collection of RouteItemViewModel
 * children, plus a RefrshRoute command. Bind creates every property, collection and signal object;
 * before Bind runs, the accessors return null. Read and Write persist only Name, and they persist
 * RouteItems only when the stream requests deep serialization. Icon is never serialized.
 * FillCommands and FillProperties expose the command and properties to the framework by name.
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
    public class RouteElementViewModelBase : ViewModel
    {
        
        /// <summary>
        /// These backing fields stay null until Bind assigns them. The setters on the public
        /// properties can also replace them.
        /// </summary>
        private P<string> _NameProperty;
        private P<UnityEngine.Texture2D> _IconProperty;
        
        private ModelCollection<RouteItemViewModel> _RouteItems;

        private Signal<RefrshRouteCommand> _RefrshRoute;
        
        public RouteElementViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<string> NameProperty {
            get {
                return _NameProperty;
            }
            set {
                _NameProperty = value;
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
        
        /// <summary>
        /// Convenience accessor for NameProperty.Value. It throws NullReferenceException if used
        /// before Bind.
        /// </summary>
        public virtual string Name {
            get {
                return NameProperty.Value;
            }
            set {
                NameProperty.Value = value;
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
        
        public virtual ModelCollection<RouteItemViewModel> RouteItems {
            get {
                return _RouteItems;
            }
            set {
                _RouteItems = value;
            }
        }
        
        public virtual Signal<RefrshRouteCommand> RefrshRoute {
            get {
                return _RefrshRoute;
            }
            set {
                _RefrshRoute = value;
            }
        }
        
        /// <summary>
        /// The string passed to each P or collection constructor is the name the framework uses for
        /// it, so it must match the names used in Read, Write and elsewhere.
        /// </summary>
        public override void Bind() {
            base.Bind();
            RefrshRoute = new Signal<RefrshRouteCommand>(this);
            _NameProperty = new P<string>(this, "Name");
            _IconProperty = new P<UnityEngine.Texture2D>(this, "Icon");
            _RouteItems = new ModelCollection<RouteItemViewModel>(this, "RouteItems");
        }
        
        /// <summary>
        /// Publishes a fresh RefrshRouteCommand to whatever subscribes to the RefrshRoute signal.
        /// It needs Bind to have created the signal first.
        /// </summary>
        public virtual void ExecuteRefrshRoute() {
            RefrshRoute.OnNext(new RefrshRouteCommand());
        }
        
        /// <summary>
        /// On a deep read, the collection is cleared before adding so the loaded children replace
        /// the existing ones instead of being appended.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.Name = stream.DeserializeString("Name");
            if (stream.DeepSerialize) {
                this.RouteItems.Clear();
                this.RouteItems.AddRange(stream.DeserializeObjectArray<RouteItemViewModel>("RouteItems"));
            }
        }
        
        /// <summary>
        /// Writes the same keys that Read expects. The "RouteItems" array is written only on a deep
        /// write, matching Read.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("Name", Name);
            if (stream.DeepSerialize) {
                stream.SerializeArray("RouteItems", RouteItems);
            }
        }
        
        /// <summary>
        /// Registers RefrshRoute under the name "RefrshRoute" with a void parameter type, since
        /// ExecuteRefrshRoute takes no argument.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("RefrshRoute", RefrshRoute) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IconProperty, false, false, false, false));
            // Unlike the two scalar properties, the collection entry is registered with its second
            // and third flags set to true.
            list.Add(new ViewModelPropertyInfo(_RouteItems, true, true, false, false));
        }
    }
}
