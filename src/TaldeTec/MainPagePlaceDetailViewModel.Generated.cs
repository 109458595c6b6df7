/*
 * Holds three observable values on the uFrame ViewModel base: PlaceCnt and Process as strings and
 * SliderValue as a float. It also holds a collection of MainPagePlaceItemViewModel children and
 * one RefreshPlaceList command signal. Bind must run before anything else, because it creates the
 * signal, the wrappers and the collection that the plain accessors, Read, Write, FillCommands and
 * FillProperties all use. Read and Write carry the three scalar values by name, and carry the
 * children only under deep serialization.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Models;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.Kernel.Serialization;
    
    
    public class MainPagePlaceDetailViewModelBase : ViewModel
    {
        private P<string> _PlaceCntProperty;
        
        private P<float> _SliderValueProperty;
        
        private P<string> _ProcessProperty;
        
        /// <summary>
        /// Child item view models. The collection is created in Bind, and Read and Write carry it
        /// only when DeepSerialize is set.
        /// </summary>
        private ModelCollection<MainPagePlaceItemViewModel> _MainPagePlaceItems;
        
        private Signal<RefreshPlaceListCommand> _RefreshPlaceList;
        
        /// <summary>
        /// Creates nothing but the base; every wrapper and the signal stay null until Bind.
        /// </summary>
        public MainPagePlaceDetailViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<string> PlaceCntProperty
        {
            get
            {
                return this._PlaceCntProperty;
            }
            set
            {
                this._PlaceCntProperty = value;
            }
        }
        
        public virtual P<float> SliderValueProperty
        {
            get
            {
                return this._SliderValueProperty;
            }
            set
            {
                this._SliderValueProperty = value;
            }
        }
        
        public virtual P<string> ProcessProperty
        {
            get
            {
                return this._ProcessProperty;
            }
            set
            {
                this._ProcessProperty = value;
            }
        }
        
        /// <summary>
        /// The plain accessors dereference the wrappers, so they fail with a NullReferenceException
        /// before Bind.
        /// </summary>
        public virtual string PlaceCnt
        {
            get
            {
                return this.PlaceCntProperty.Value;
            }
            set
            {
                this.PlaceCntProperty.Value = value;
            }
        }
        
        /// <summary>
        /// SliderValue is the only float here, moved with DeserializeFloat and SerializeFloat.
        /// </summary>
        public virtual float SliderValue
        {
            get
            {
                return this.SliderValueProperty.Value;
            }
            set
            {
                this.SliderValueProperty.Value = value;
            }
        }
        
        public virtual string Process
        {
            get
            {
                return this.ProcessProperty.Value;
            }
            set
            {
                this.ProcessProperty.Value = value;
            }
        }
        
        public virtual ModelCollection<MainPagePlaceItemViewModel> MainPagePlaceItems
        {
            get
            {
                return this._MainPagePlaceItems;
            }
            set
            {
                this._MainPagePlaceItems = value;
            }
        }
        
        public virtual Signal<RefreshPlaceListCommand> RefreshPlaceList
        {
            get
            {
                return this._RefreshPlaceList;
            }
            set
            {
                this._RefreshPlaceList = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The signal is assigned through the virtual property, with a new one on each Bind.
            // The wrappers and collection are assigned to their fields directly.
            this.RefreshPlaceList = new Signal<RefreshPlaceListCommand>(this);
            // Each wrapper's name equals its plain property name and its stream key.
            this._PlaceCntProperty = new P<string>(this, "PlaceCnt");
            this._SliderValueProperty = new P<float>(this, "SliderValue");
            this._ProcessProperty = new P<string>(this, "Process");
            this._MainPagePlaceItems = new ModelCollection<MainPagePlaceItemViewModel>(this, "MainPagePlaceItems");
        }
        
        /// <summary>
        /// Pushes a new, empty RefreshPlaceListCommand through the signal, so Bind must have run.
        /// </summary>
        public virtual void ExecuteRefreshPlaceList()
        {
            this.RefreshPlaceList.OnNext(new RefreshPlaceListCommand());
        }
        
        /// <summary>
        /// Used to initialize the viewmodel from a serialized stream.
        /// </summary>
        /// <param name="stream">
        /// The stream that was serialized with GetSerializedData
        /// </param>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.PlaceCnt = stream.DeserializeString("PlaceCnt");
            this.SliderValue = stream.DeserializeFloat("SliderValue");
            this.Process = stream.DeserializeString("Process");
            // A shallow read leaves MainPagePlaceItems as it was. A deep read clears it and
            // refills it from the stream, replacing rather than appending.
            if (stream.DeepSerialize)
            {
                this.MainPagePlaceItems.Clear();
                this.MainPagePlaceItems.AddRange(stream.DeserializeObjectArray<MainPagePlaceItemViewModel>("MainPagePlaceItems"));
            }
        }
        
        /// <summary>
        /// Used to serialize the type.
        /// </summary>
        /// <param name="stream">
        /// The stream that is being used to serialize
        /// </param>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("PlaceCnt", this.PlaceCnt);
            stream.SerializeFloat("SliderValue", this.SliderValue);
            stream.SerializeString("Process", this.Process);
            // Only a deep write includes the items, matching the deep-only branch in Read.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<MainPagePlaceItemViewModel>("MainPagePlaceItems", this.MainPagePlaceItems);
            }
        }
        
        /// <summary>
        /// Internal method used to fill the commands container.
        /// </summary>
        /// <param name="list">
        /// The list specified will be filled with commands.
        /// </param>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // RefreshPlaceList is registered with a void parameter type, since
            // ExecuteRefreshPlaceList passes no argument.
            list.Add(new ViewModelCommandInfo("RefreshPlaceList", RefreshPlaceList) { ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Internal method used to fill the observable properties container for this.ViewModelObject.
        /// </summary>
        /// <param name="list">
        /// The list specified will be filled with observable properties.
        /// </param>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_PlaceCntProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SliderValueProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ProcessProperty, false, false, false, false));
            // The collection is the only entry with its first two flags true; the scalar wrappers
            // have all four false.
            list.Add(new ViewModelPropertyInfo(_MainPagePlaceItems, true, true, false, false));
        }
    }
}
