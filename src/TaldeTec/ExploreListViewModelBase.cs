/*
 * Holds the state of one explore list: completion, route id and name, process and play-time text,
 * and a collection of explore item view models. Bind must run first, because it creates every
 * backing field that the plain accessors read and write through Value. Read and Write move the
 * five scalar values through an ISerializerStream under matching keys, and move the item
 * collection only when the stream's DeepSerialize flag is set. FillProperties reports the same six
 * backing objects that Bind creates.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using UniRx;
namespace TaldeTec
{
    public class ExploreListViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Stays null until Bind or the setter assigns it, as do the other backing fields below.
        /// </summary>
        private P<float> _CompleteProperty;
        
        private P<int> _RouteIdProperty;
        
        private P<string> _RouteNameProperty;
        
        private P<string> _ProcessProperty;
        
        private P<string> _PlayTimeProperty;
        
        /// <summary>
        /// Created by Bind with the key "ExploreItems", which FillProperties then reports.
        /// </summary>
        private ModelCollection<ExploreItemViewModel> _ExploreItems;
        
        public ExploreListViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base (aggregator)
        {
        }
        
        /// <summary>
        /// Replacing this object through the setter changes what Complete reads and writes, since
        /// Complete always goes through this property.
        /// </summary>
        public virtual P<float> CompleteProperty
        {
            get
            {
                return _CompleteProperty;
            }
            set
            {
                _CompleteProperty = value;
            }
        }
        
        public virtual P<int> RouteIdProperty
        {
            get
            {
                return _RouteIdProperty;
            }
            set
            {
                _RouteIdProperty = value;
            }
        }
        
        public virtual P<string> RouteNameProperty
        {
            get
            {
                return _RouteNameProperty;
            }
            set
            {
                _RouteNameProperty = value;
            }
        }
        
        public virtual P<string> ProcessProperty
        {
            get
            {
                return _ProcessProperty;
            }
            set
            {
                _ProcessProperty = value;
            }
        }
        
        public virtual P<string> PlayTimeProperty
        {
            get
            {
                return _PlayTimeProperty;
            }
            set
            {
                _PlayTimeProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes CompleteProperty.Value, so calling it before Bind dereferences a null
        /// field.
        /// </summary>
        public virtual float Complete
        {
            get
            {
                return CompleteProperty.Value;
            }
            set
            {
                CompleteProperty.Value = value;
            }
        }
        
        public virtual int RouteId
        {
            get
            {
                return RouteIdProperty.Value;
            }
            set
            {
                RouteIdProperty.Value = value;
            }
        }
        
        public virtual string RouteName
        {
            get
            {
                return RouteNameProperty.Value;
            }
            set
            {
                RouteNameProperty.Value = value;
            }
        }
        
        public virtual string Process
        {
            get
            {
                return ProcessProperty.Value;
            }
            set
            {
                ProcessProperty.Value = value;
            }
        }
        
        public virtual string PlayTime
        {
            get
            {
                return PlayTimeProperty.Value;
            }
            set
            {
                PlayTimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Unlike the scalar values, this has no plain wrapper, so callers use the collection
        /// directly.
        /// </summary>
        public virtual ModelCollection<ExploreItemViewModel> ExploreItems
        {
            get
            {
                return _ExploreItems;
            }
            set
            {
                _ExploreItems = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, then creates all six backing objects, each with this view model
        /// and a key matching the serialization key.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            _CompleteProperty = new P<float>(this, "Complete");
            _RouteIdProperty = new P<int>(this, "RouteId");
            _RouteNameProperty = new P<string>(this, "RouteName");
            _ProcessProperty = new P<string>(this, "Process");
            _PlayTimeProperty = new P<string>(this, "PlayTime");
            // Running Bind again puts new instances in every field, and any reference held to an
            // older one is no longer read by the accessors.
            _ExploreItems = new ModelCollection<ExploreItemViewModel>(this, "ExploreItems");
        }
        
        /// <summary>
        /// Reads the keys in the same order that Write writes them and assigns through the plain
        /// accessors, so Bind must already have run.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.Complete = stream.DeserializeFloat("Complete");
            this.RouteId = stream.DeserializeInt("RouteId");
            this.RouteName = stream.DeserializeString("RouteName");
            this.Process = stream.DeserializeString("Process");
            this.PlayTime = stream.DeserializeString("PlayTime");
            // When the flag is false, the existing items stay as they are and only the scalar
            // values change.
            if (stream.DeepSerialize)
            {
                // Clearing before AddRange replaces the items instead of appending them, so
                // reading the same stream twice does not duplicate entries.
                this.ExploreItems.Clear();
                this.ExploreItems.AddRange(stream.DeserializeObjectArray<ExploreItemViewModel>("ExploreItems"));
            }
        }
        
        /// <summary>
        /// Mirrors Read key for key, so adding or renaming a value means changing both methods
        /// together.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeFloat("Complete", this.Complete);
            stream.SerializeInt("RouteId", this.RouteId);
            stream.SerializeString("RouteName", this.RouteName);
            stream.SerializeString("Process", this.Process);
            stream.SerializeString("PlayTime", this.PlayTime);
            // Without deep serialization, the output has no "ExploreItems" entry, which matches
            // how Read skips that key.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("ExploreItems", this.ExploreItems);
            }
        }
        
        /// <summary>
        /// Adds no commands of its own and only keeps the base entries.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Adds one entry for each backing object after the base entries, in the same order Bind
        /// creates them.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_CompleteProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RouteIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RouteNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ProcessProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlayTimeProperty, false, false, false, false));
            // The collection entry differs from the scalar entries by setting its first two flags
            // to true.
            list.Add(new ViewModelPropertyInfo(_ExploreItems, true, true, false, false));
        }
    }
}
