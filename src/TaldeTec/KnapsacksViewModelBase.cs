/*
 * Holds three bindable strings, three flags and a list of FigureItemViewModel, plus two signals,
 * GetKnapsacks and ChangeFigures, through which commands leave the view model. Bind creates every
 * wrapper, and each plain accessor reads and writes through one, so the accessors throw
 * NullReferenceException until Bind has run. Read and Write move the scalar values through an
 * ISerializerStream under fixed keys, and move the figure list only when the stream asks for deep
 * serialization. FillCommands and FillProperties hand the signals and wrappers to the framework's
 * lists.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class KnapsacksViewModelBase : ViewModel
    {
        /// <summary>
        /// These wrappers stay null until Bind assigns them. Outside Bind, only the virtual
        /// Property setters below change them, and every plain-value accessor dereferences them.
        /// </summary>
        private P<string> _AllSumProperty;
        private P<string> _PersonSumProperty;
        private P<string> _SeedNumProperty;
        private P<bool> _HasPersonNoCheckProperty;
        private P<bool> _HasSeedNotCheckProperty;
        private P<bool> _IsRefreshViewProperty;
        /// <summary>
        /// FillCommands declares both of these signals with an int parameter type.
        /// </summary>
        private Signal<GetKnapsacksCommand> _GetKnapsacks;
        private Signal<ChangeFiguresCommand> _ChangeFigures;
        /// <summary>
        /// This is the only collection member; Read and Write touch it only on a deep-serializing
        /// stream.
        /// </summary>
        private ModelCollection<FigureItemViewModel> _FigureItems;

        public KnapsacksViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        /// <summary>
        /// Each Property accessor hands out the wrapper for binding, and the plain accessor beside
        /// it reads or writes wrapper.Value, so AllSum and the others fail while the wrapper is
        /// null.
        /// </summary>
        public virtual P<string> AllSumProperty { get => _AllSumProperty; set => _AllSumProperty = value; }
        public virtual string AllSum { get => AllSumProperty.Value; set => AllSumProperty.Value = value; }
        public virtual P<string> PersonSumProperty { get => _PersonSumProperty; set => _PersonSumProperty = value; }
        public virtual string PersonSum { get => PersonSumProperty.Value; set => PersonSumProperty.Value = value; }
        public virtual P<string> SeedNumProperty { get => _SeedNumProperty; set => _SeedNumProperty = value; }
        public virtual string SeedNum { get => SeedNumProperty.Value; set => SeedNumProperty.Value = value; }
        public virtual P<bool> HasPersonNoCheckProperty { get => _HasPersonNoCheckProperty; set => _HasPersonNoCheckProperty = value; }
        public virtual bool HasPersonNoCheck { get => HasPersonNoCheckProperty.Value; set => HasPersonNoCheckProperty.Value = value; }
        public virtual P<bool> HasSeedNotCheckProperty { get => _HasSeedNotCheckProperty; set => _HasSeedNotCheckProperty = value; }
        public virtual bool HasSeedNotCheck { get => HasSeedNotCheckProperty.Value; set => HasSeedNotCheckProperty.Value = value; }
        public virtual P<bool> IsRefreshViewProperty { get => _IsRefreshViewProperty; set => _IsRefreshViewProperty = value; }
        public virtual bool IsRefreshView { get => IsRefreshViewProperty.Value; set => IsRefreshViewProperty.Value = value; }
        public virtual Signal<GetKnapsacksCommand> GetKnapsacks { get => _GetKnapsacks; set => _GetKnapsacks = value; }
        public virtual Signal<ChangeFiguresCommand> ChangeFigures { get => _ChangeFigures; set => _ChangeFigures = value; }
        public virtual ModelCollection<FigureItemViewModel> FigureItems { get => _FigureItems; set => _FigureItems = value; }

        public override void Bind()
        {
            base.Bind();
            // The signals are assigned through their virtual setters, so a subclass override of
            // GetKnapsacks or ChangeFigures sees the assignment; the wrappers and FigureItems
            // below go straight into their fields.
            GetKnapsacks = new Signal<GetKnapsacksCommand>(this);
            ChangeFigures = new Signal<ChangeFiguresCommand>(this);
            // Each name passed here is also the key used in Read and Write, so renaming a property
            // means changing it in all three places.
            _AllSumProperty = new P<string>(this, "AllSum");
            _PersonSumProperty = new P<string>(this, "PersonSum");
            _SeedNumProperty = new P<string>(this, "SeedNum");
            _HasPersonNoCheckProperty = new P<bool>(this, "HasPersonNoCheck");
            _HasSeedNotCheckProperty = new P<bool>(this, "HasSeedNotCheck");
            _IsRefreshViewProperty = new P<bool>(this, "IsRefreshView");
            _FigureItems = new ModelCollection<FigureItemViewModel>(this, "FigureItems");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Read takes the values under the same keys and in the same order that Write emits
            // them; keep the two lists in step.
            AllSum = stream.DeserializeString("AllSum");
            PersonSum = stream.DeserializeString("PersonSum");
            SeedNum = stream.DeserializeString("SeedNum");
            HasPersonNoCheck = stream.DeserializeBool("HasPersonNoCheck");
            HasSeedNotCheck = stream.DeserializeBool("HasSeedNotCheck");
            IsRefreshView = stream.DeserializeBool("IsRefreshView");
            // On a deep stream the list is cleared before refilling, so reading replaces the
            // figures rather than appending to them. On a shallow stream the current figures stay
            // as they are.
            if (stream.DeepSerialize)
            {
                FigureItems.Clear();
                FigureItems.AddRange(stream.DeserializeObjectArray<FigureItemViewModel>("FigureItems"));
            }
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("AllSum", AllSum);
            stream.SerializeString("PersonSum", PersonSum);
            stream.SerializeString("SeedNum", SeedNum);
            stream.SerializeBool("HasPersonNoCheck", HasPersonNoCheck);
            stream.SerializeBool("HasSeedNotCheck", HasSeedNotCheck);
            stream.SerializeBool("IsRefreshView", IsRefreshView);
            // Shallow writes leave FigureItems out entirely, which matches the gate in Read.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("FigureItems", FigureItems);
            }
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Both commands declare an int parameter type, unlike the void-parameter signals of
            // the login and logout models.
            list.Add(new ViewModelCommandInfo("GetKnapsacks", GetKnapsacks) { ParameterType = typeof(int) });
            list.Add(new ViewModelCommandInfo("ChangeFigures", ChangeFigures) { ParameterType = typeof(int) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_AllSumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PersonSumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SeedNumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_HasPersonNoCheckProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_HasSeedNotCheckProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsRefreshViewProperty, false, false, false, false));
            // FigureItems is the only entry registered with its first two flags true; the six
            // scalar wrappers pass false for all four.
            list.Add(new ViewModelPropertyInfo(_FigureItems, true, true, false, false));
        }
    }
}
