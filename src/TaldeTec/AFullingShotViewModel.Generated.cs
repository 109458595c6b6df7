/*
 * Holds the state of one screen on the uFrame ViewModel base: twenty observable values, a
 * collection of PopularPlaceViewModel children and one AddLove command signal. Bind must run
 * first, because it creates every P<T> wrapper, the collection and the signal. Until then those
 * members are null, and the plain accessors read and write through them. Read and Write move the
 * scalar values to and from an ISerializerStream under fixed key names, and move the collection
 * only when deep serialization is on. FillCommands and FillProperties register the signal and the
 * wrappers with the base class.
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
    
    
    /// <summary>
    /// Every member here is virtual or an override, so a subclass can change one accessor or one
    /// serialization step without repeating the rest.
    /// </summary>
    public class AFullingShotViewModelBase : ViewModel
    {
        /// <summary>
        /// Each P&lt;T&gt; field stays null from construction until Bind assigns it. Its type
        /// argument decides which stream calls Read and Write use: string fields go through
        /// DeserializeString and SerializeString, int fields through the Int calls, and bool fields
        /// through the Bool calls.
        /// </summary>
        private P<string> _Atlas1LoveProperty;
        
        private P<string> _ScenicNameProperty;
        
        /// <summary>
        /// LoveCount is held as a string rather than a number, so any arithmetic on it needs a
        /// parse first, and Read and Write move it with the string calls.
        /// </summary>
        private P<string> _LoveCountProperty;
        
        /// <summary>
        /// The Atlas1 and Atlas2 groups mirror each other field for field (Love, Browse, IocnName,
        /// Name, Id), and only the two Id fields are ints.
        /// </summary>
        private P<int> _Atlas1IdProperty;
        
        private P<string> _Atlas1BrowseProperty;
        
        private P<string> _OpenTimeProperty;
        
        private P<string> _Atlas2LoveProperty;
        
        private P<string> _Atlas1IocnNameProperty;
        
        private P<string> _Atlas2BrowseProperty;
        
        private P<string> _Atlas2IocnNameProperty;
        
        /// <summary>
        /// AddNewPopular and IsLove are the only bools, moved with DeserializeBool and
        /// SerializeBool.
        /// </summary>
        private P<bool> _AddNewPopularProperty;
        
        private P<string> _Atlas2NameProperty;
        
        private P<string> _NoteProperty;
        
        /// <summary>
        /// LastIndex is an int and, like every scalar here, is written and read on each Write and
        /// Read whether or not deep serialization is on.
        /// </summary>
        private P<int> _LastIndexProperty;
        
        private P<string> _IntroProperty;
        
        private P<string> _AudioProperty;
        
        private P<string> _PlaceNumProperty;
        
        private P<int> _Atlas2IdProperty;
        
        private P<bool> _IsLoveProperty;
        
        private P<string> _Atlas1NameProperty;
        
        /// <summary>
        /// Child view models. The collection is created in Bind and is copied into or out of a
        /// stream only when that stream has DeepSerialize set.
        /// </summary>
        private ModelCollection<PopularPlaceViewModel> _PopularPlaces;
        
        /// <summary>
        /// Command signal that ExecuteAddLove pushes into and that FillCommands registers under the
        /// name AddLove.
        /// </summary>
        private Signal<AddLoveCommand> _AddLove;
        
        /// <summary>
        /// Only hands the aggregator to the base class. No wrapper, collection or signal exists
        /// yet, so the plain properties are unusable until Bind has run.
        /// </summary>
        public AFullingShotViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// The wrapper accessors expose the P&lt;T&gt; object itself. Assigning a new one swaps the
        /// whole wrapper, and anything already holding the old instance, such as the list built by
        /// FillProperties, keeps pointing at the old one.
        /// </summary>
        public virtual P<string> Atlas1LoveProperty
        {
            get
            {
                return this._Atlas1LoveProperty;
            }
            set
            {
                this._Atlas1LoveProperty = value;
            }
        }
        
        public virtual P<string> ScenicNameProperty
        {
            get
            {
                return this._ScenicNameProperty;
            }
            set
            {
                this._ScenicNameProperty = value;
            }
        }
        
        public virtual P<string> LoveCountProperty
        {
            get
            {
                return this._LoveCountProperty;
            }
            set
            {
                this._LoveCountProperty = value;
            }
        }
        
        public virtual P<int> Atlas1IdProperty
        {
            get
            {
                return this._Atlas1IdProperty;
            }
            set
            {
                this._Atlas1IdProperty = value;
            }
        }
        
        public virtual P<string> Atlas1BrowseProperty
        {
            get
            {
                return this._Atlas1BrowseProperty;
            }
            set
            {
                this._Atlas1BrowseProperty = value;
            }
        }
        
        public virtual P<string> OpenTimeProperty
        {
            get
            {
                return this._OpenTimeProperty;
            }
            set
            {
                this._OpenTimeProperty = value;
            }
        }
        
        public virtual P<string> Atlas2LoveProperty
        {
            get
            {
                return this._Atlas2LoveProperty;
            }
            set
            {
                this._Atlas2LoveProperty = value;
            }
        }
        
        public virtual P<string> Atlas1IocnNameProperty
        {
            get
            {
                return this._Atlas1IocnNameProperty;
            }
            set
            {
                this._Atlas1IocnNameProperty = value;
            }
        }
        
        public virtual P<string> Atlas2BrowseProperty
        {
            get
            {
                return this._Atlas2BrowseProperty;
            }
            set
            {
                this._Atlas2BrowseProperty = value;
            }
        }
        
        public virtual P<string> Atlas2IocnNameProperty
        {
            get
            {
                return this._Atlas2IocnNameProperty;
            }
            set
            {
                this._Atlas2IocnNameProperty = value;
            }
        }
        
        public virtual P<bool> AddNewPopularProperty
        {
            get
            {
                return this._AddNewPopularProperty;
            }
            set
            {
                this._AddNewPopularProperty = value;
            }
        }
        
        public virtual P<string> Atlas2NameProperty
        {
            get
            {
                return this._Atlas2NameProperty;
            }
            set
            {
                this._Atlas2NameProperty = value;
            }
        }
        
        public virtual P<string> NoteProperty
        {
            get
            {
                return this._NoteProperty;
            }
            set
            {
                this._NoteProperty = value;
            }
        }
        
        public virtual P<int> LastIndexProperty
        {
            get
            {
                return this._LastIndexProperty;
            }
            set
            {
                this._LastIndexProperty = value;
            }
        }
        
        public virtual P<string> IntroProperty
        {
            get
            {
                return this._IntroProperty;
            }
            set
            {
                this._IntroProperty = value;
            }
        }
        
        public virtual P<string> AudioProperty
        {
            get
            {
                return this._AudioProperty;
            }
            set
            {
                this._AudioProperty = value;
            }
        }
        
        public virtual P<string> PlaceNumProperty
        {
            get
            {
                return this._PlaceNumProperty;
            }
            set
            {
                this._PlaceNumProperty = value;
            }
        }
        
        public virtual P<int> Atlas2IdProperty
        {
            get
            {
                return this._Atlas2IdProperty;
            }
            set
            {
                this._Atlas2IdProperty = value;
            }
        }
        
        public virtual P<bool> IsLoveProperty
        {
            get
            {
                return this._IsLoveProperty;
            }
            set
            {
                this._IsLoveProperty = value;
            }
        }
        
        public virtual P<string> Atlas1NameProperty
        {
            get
            {
                return this._Atlas1NameProperty;
            }
            set
            {
                this._Atlas1NameProperty = value;
            }
        }
        
        /// <summary>
        /// The plain accessors forward to the wrapper's Value, so they throw a
        /// NullReferenceException if used before Bind. A set goes through P&lt;T&gt;.Value rather
        /// than touching a field directly.
        /// </summary>
        public virtual string Atlas1Love
        {
            get
            {
                return this.Atlas1LoveProperty.Value;
            }
            set
            {
                this.Atlas1LoveProperty.Value = value;
            }
        }
        
        public virtual string ScenicName
        {
            get
            {
                return this.ScenicNameProperty.Value;
            }
            set
            {
                this.ScenicNameProperty.Value = value;
            }
        }
        
        public virtual string LoveCount
        {
            get
            {
                return this.LoveCountProperty.Value;
            }
            set
            {
                this.LoveCountProperty.Value = value;
            }
        }
        
        public virtual int Atlas1Id
        {
            get
            {
                return this.Atlas1IdProperty.Value;
            }
            set
            {
                this.Atlas1IdProperty.Value = value;
            }
        }
        
        public virtual string Atlas1Browse
        {
            get
            {
                return this.Atlas1BrowseProperty.Value;
            }
            set
            {
                this.Atlas1BrowseProperty.Value = value;
            }
        }
        
        public virtual string OpenTime
        {
            get
            {
                return this.OpenTimeProperty.Value;
            }
            set
            {
                this.OpenTimeProperty.Value = value;
            }
        }
        
        public virtual string Atlas2Love
        {
            get
            {
                return this.Atlas2LoveProperty.Value;
            }
            set
            {
                this.Atlas2LoveProperty.Value = value;
            }
        }
        
        public virtual string Atlas1IocnName
        {
            get
            {
                return this.Atlas1IocnNameProperty.Value;
            }
            set
            {
                this.Atlas1IocnNameProperty.Value = value;
            }
        }
        
        public virtual string Atlas2Browse
        {
            get
            {
                return this.Atlas2BrowseProperty.Value;
            }
            set
            {
                this.Atlas2BrowseProperty.Value = value;
            }
        }
        
        public virtual string Atlas2IocnName
        {
            get
            {
                return this.Atlas2IocnNameProperty.Value;
            }
            set
            {
                this.Atlas2IocnNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A set here goes through the AddNewPopular wrapper's Value, the same path Read uses when
        /// it restores this flag with DeserializeBool.
        /// </summary>
        public virtual bool AddNewPopular
        {
            get
            {
                return this.AddNewPopularProperty.Value;
            }
            set
            {
                this.AddNewPopularProperty.Value = value;
            }
        }
        
        public virtual string Atlas2Name
        {
            get
            {
                return this.Atlas2NameProperty.Value;
            }
            set
            {
                this.Atlas2NameProperty.Value = value;
            }
        }
        
        public virtual string Note
        {
            get
            {
                return this.NoteProperty.Value;
            }
            set
            {
                this.NoteProperty.Value = value;
            }
        }
        
        public virtual int LastIndex
        {
            get
            {
                return this.LastIndexProperty.Value;
            }
            set
            {
                this.LastIndexProperty.Value = value;
            }
        }
        
        public virtual string Intro
        {
            get
            {
                return this.IntroProperty.Value;
            }
            set
            {
                this.IntroProperty.Value = value;
            }
        }
        
        public virtual string Audio
        {
            get
            {
                return this.AudioProperty.Value;
            }
            set
            {
                this.AudioProperty.Value = value;
            }
        }
        
        public virtual string PlaceNum
        {
            get
            {
                return this.PlaceNumProperty.Value;
            }
            set
            {
                this.PlaceNumProperty.Value = value;
            }
        }
        
        public virtual int Atlas2Id
        {
            get
            {
                return this.Atlas2IdProperty.Value;
            }
            set
            {
                this.Atlas2IdProperty.Value = value;
            }
        }
        
        public virtual bool IsLove
        {
            get
            {
                return this.IsLoveProperty.Value;
            }
            set
            {
                this.IsLoveProperty.Value = value;
            }
        }
        
        public virtual string Atlas1Name
        {
            get
            {
                return this.Atlas1NameProperty.Value;
            }
            set
            {
                this.Atlas1NameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Read works on whatever collection this property returns at the time, so replacing the
        /// collection here makes Read clear and fill the new one.
        /// </summary>
        public virtual ModelCollection<PopularPlaceViewModel> PopularPlaces
        {
            get
            {
                return this._PopularPlaces;
            }
            set
            {
                this._PopularPlaces = value;
            }
        }
        
        /// <summary>
        /// Bind assigns the signal through this virtual setter, unlike every other member it
        /// creates, so an override of AddLove sees that assignment.
        /// </summary>
        public virtual Signal<AddLoveCommand> AddLove
        {
            get
            {
                return this._AddLove;
            }
            set
            {
                this._AddLove = value;
            }
        }
        
        /// <summary>
        /// Creates every observable member; before this runs, the wrapper fields, the collection
        /// and the signal are all null.
        /// </summary>
        public override void Bind()
        {
            // The base class binds first, and only then are this class's signal, wrappers and
            // collection created.
            base.Bind();
            // A new signal is made on each Bind call, so a second Bind replaces the earlier signal
            // object.
            this.AddLove = new Signal<AddLoveCommand>(this);
            // Each wrapper's name is the same string as its plain property and its stream key in
            // Read and Write. Renaming only one of these makes them disagree.
            this._Atlas1LoveProperty = new P<string>(this, "Atlas1Love");
            this._ScenicNameProperty = new P<string>(this, "ScenicName");
            this._LoveCountProperty = new P<string>(this, "LoveCount");
            this._Atlas1IdProperty = new P<int>(this, "Atlas1Id");
            this._Atlas1BrowseProperty = new P<string>(this, "Atlas1Browse");
            this._OpenTimeProperty = new P<string>(this, "OpenTime");
            this._Atlas2LoveProperty = new P<string>(this, "Atlas2Love");
            this._Atlas1IocnNameProperty = new P<string>(this, "Atlas1IocnName");
            this._Atlas2BrowseProperty = new P<string>(this, "Atlas2Browse");
            this._Atlas2IocnNameProperty = new P<string>(this, "Atlas2IocnName");
            this._AddNewPopularProperty = new P<bool>(this, "AddNewPopular");
            this._Atlas2NameProperty = new P<string>(this, "Atlas2Name");
            this._NoteProperty = new P<string>(this, "Note");
            this._LastIndexProperty = new P<int>(this, "LastIndex");
            this._IntroProperty = new P<string>(this, "Intro");
            this._AudioProperty = new P<string>(this, "Audio");
            this._PlaceNumProperty = new P<string>(this, "PlaceNum");
            this._Atlas2IdProperty = new P<int>(this, "Atlas2Id");
            this._IsLoveProperty = new P<bool>(this, "IsLove");
            this._Atlas1NameProperty = new P<string>(this, "Atlas1Name");
            // The collection is created last and named PopularPlaces, matching its stream key.
            this._PopularPlaces = new ModelCollection<PopularPlaceViewModel>(this, "PopularPlaces");
        }
        
        /// <summary>
        /// Builds a fresh, empty AddLoveCommand on every call and hands it to the signal's OnNext.
        /// This relies on Bind having created AddLove.
        /// </summary>
        public virtual void ExecuteAddLove()
        {
            this.AddLove.OnNext(new AddLoveCommand());
        }
        
        /// <summary>
        /// Used to initialize the viewmodel from a serialized stream.
        /// </summary>
        /// <param name="stream">
        /// The stream that was serialized with GetSerializedData
        /// </param>
        public override void Read(ISerializerStream stream)
        {
            // The base class reads its own part before the twenty scalar values, in the same order
            // Write uses with base.Write.
            base.Read(stream);
            // Each value is assigned through its plain property, so it lands in the wrapper's
            // Value. The key must match the one Write used; for example, Atlas1Love written by
            // SerializeString is read back here by DeserializeString.
            this.Atlas1Love = stream.DeserializeString("Atlas1Love");
            this.ScenicName = stream.DeserializeString("ScenicName");
            this.LoveCount = stream.DeserializeString("LoveCount");
            // The Int, Bool and String calls must match how each key was written; for example,
            // Atlas1Id goes out through SerializeInt and comes back through DeserializeInt.
            this.Atlas1Id = stream.DeserializeInt("Atlas1Id");
            this.Atlas1Browse = stream.DeserializeString("Atlas1Browse");
            this.OpenTime = stream.DeserializeString("OpenTime");
            this.Atlas2Love = stream.DeserializeString("Atlas2Love");
            this.Atlas1IocnName = stream.DeserializeString("Atlas1IocnName");
            this.Atlas2Browse = stream.DeserializeString("Atlas2Browse");
            this.Atlas2IocnName = stream.DeserializeString("Atlas2IocnName");
            this.AddNewPopular = stream.DeserializeBool("AddNewPopular");
            this.Atlas2Name = stream.DeserializeString("Atlas2Name");
            this.Note = stream.DeserializeString("Note");
            this.LastIndex = stream.DeserializeInt("LastIndex");
            this.Intro = stream.DeserializeString("Intro");
            this.Audio = stream.DeserializeString("Audio");
            this.PlaceNum = stream.DeserializeString("PlaceNum");
            this.Atlas2Id = stream.DeserializeInt("Atlas2Id");
            this.IsLove = stream.DeserializeBool("IsLove");
            this.Atlas1Name = stream.DeserializeString("Atlas1Name");
            // When DeepSerialize is false, the existing PopularPlaces contents are left untouched,
            // so a shallow read updates only the scalar values.
            if (stream.DeepSerialize)
            {
                // Clearing before AddRange replaces the children instead of appending to them.
                // Reading the same stream twice therefore still leaves one copy of each child.
                this.PopularPlaces.Clear();
                this.PopularPlaces.AddRange(stream.DeserializeObjectArray<PopularPlaceViewModel>("PopularPlaces"));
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
            // Mirrors Read: base state goes first, then the scalar values under the same keys and
            // types Read expects.
            base.Write(stream);
            stream.SerializeString("Atlas1Love", this.Atlas1Love);
            stream.SerializeString("ScenicName", this.ScenicName);
            stream.SerializeString("LoveCount", this.LoveCount);
            stream.SerializeInt("Atlas1Id", this.Atlas1Id);
            stream.SerializeString("Atlas1Browse", this.Atlas1Browse);
            stream.SerializeString("OpenTime", this.OpenTime);
            stream.SerializeString("Atlas2Love", this.Atlas2Love);
            stream.SerializeString("Atlas1IocnName", this.Atlas1IocnName);
            stream.SerializeString("Atlas2Browse", this.Atlas2Browse);
            stream.SerializeString("Atlas2IocnName", this.Atlas2IocnName);
            stream.SerializeBool("AddNewPopular", this.AddNewPopular);
            stream.SerializeString("Atlas2Name", this.Atlas2Name);
            stream.SerializeString("Note", this.Note);
            stream.SerializeInt("LastIndex", this.LastIndex);
            stream.SerializeString("Intro", this.Intro);
            stream.SerializeString("Audio", this.Audio);
            stream.SerializeString("PlaceNum", this.PlaceNum);
            stream.SerializeInt("Atlas2Id", this.Atlas2Id);
            stream.SerializeBool("IsLove", this.IsLove);
            stream.SerializeString("Atlas1Name", this.Atlas1Name);
            // The children go out only on a deep write, matching Read, which takes them only on a
            // deep read.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<PopularPlaceViewModel>("PopularPlaces", this.PopularPlaces);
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
            // Base commands are listed first, then AddLove with a void parameter type, matching
            // ExecuteAddLove, which takes no argument.
            base.FillCommands(list);
            // The current AddLove value is captured when this runs, so the registered command is
            // whichever signal Bind left in the property.
            list.Add(new ViewModelCommandInfo("AddLove", AddLove) { ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Internal method used to fill the observable properties container for this.ViewModelObject.
        /// </summary>
        /// <param name="list">
        /// The list specified will be filled with observable properties.
        /// </param>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            // The backing fields are passed directly, so the list holds the wrapper instances Bind
            // created. Each scalar wrapper is registered with all four flags false.
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_Atlas1LoveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ScenicNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LoveCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_Atlas1IdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_Atlas1BrowseProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_OpenTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_Atlas2LoveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_Atlas1IocnNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_Atlas2BrowseProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_Atlas2IocnNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_AddNewPopularProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_Atlas2NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NoteProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LastIndexProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IntroProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_AudioProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlaceNumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_Atlas2IdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsLoveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_Atlas1NameProperty, false, false, false, false));
            // PopularPlaces is the only entry registered with its first two flags true, which sets
            // the collection apart from the scalar wrappers.
            list.Add(new ViewModelPropertyInfo(_PopularPlaces, true, true, false, false));
        }
    }
}
