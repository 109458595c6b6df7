/*
 * View model behind each backpack figure item. It has twelve observable properties and the
 * SetCheck signal, all created in Bind. On a tap, FigureItemView reads IsObtain, IsCheck, FigureId
 * and ExploreId, and it calls ExecuteSetCheck with the figure id only for an obtained figure not
 * yet checked. Read and Write carry eleven of the properties through a serializer stream by name.
 * FigurePicture, a Texture2D, is in neither method, so Read leaves whatever picture the model
 * already held.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;

    public class FigureItemViewModelBase : ViewModel
    {
        /// <summary>
        /// The backing fields stay null until Bind. Every plain accessor below dereferences one, so
        /// reading FigureId or any other value before Bind throws NullReferenceException.
        /// </summary>
        private P<int> _FigureIdProperty;
        private P<string> _NameProperty;
        private P<string> _LabelProperty;
        private P<int> _FigureTypeProperty;
        private P<int> _ExploreIdProperty;
        private P<string> _ExploreNameProperty;
        private P<string> _IconProperty;
        private P<string> _ExplainProperty;
        private P<bool> _IsObtainProperty;
        private P<bool> _IsCheckProperty;
        private P<bool> _RefreshViewProperty;
        /// <summary>
        /// The only non-primitive property. FillProperties lists it, but it is not serialized.
        /// </summary>
        private P<Texture2D> _FigurePictureProperty;
        /// <summary>
        /// Its parameter is the figure id, matching the int ParameterType given in FillCommands.
        /// </summary>
        private Signal<SetCheckCommand> _SetCheck;

        public FigureItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<int> FigureIdProperty { get => _FigureIdProperty; set => _FigureIdProperty = value; }
        /// <summary>
        /// Each pair works the same way: views bind to the P&lt;T&gt;, and the plain accessor reads
        /// and writes that P&lt;T&gt;'s Value, so both paths change one stored value.
        /// </summary>
        public virtual int FigureId { get => FigureIdProperty.Value; set => FigureIdProperty.Value = value; }
        public virtual P<string> NameProperty { get => _NameProperty; set => _NameProperty = value; }
        public virtual string Name { get => NameProperty.Value; set => NameProperty.Value = value; }
        public virtual P<string> LabelProperty { get => _LabelProperty; set => _LabelProperty = value; }
        public virtual string Label { get => LabelProperty.Value; set => LabelProperty.Value = value; }
        public virtual P<int> FigureTypeProperty { get => _FigureTypeProperty; set => _FigureTypeProperty = value; }
        /// <summary>
        /// Stored as an int, unlike FigureDto's FigureType enum.
        /// </summary>
        public virtual int FigureType { get => FigureTypeProperty.Value; set => FigureTypeProperty.Value = value; }
        public virtual P<int> ExploreIdProperty { get => _ExploreIdProperty; set => _ExploreIdProperty = value; }
        public virtual int ExploreId { get => ExploreIdProperty.Value; set => ExploreIdProperty.Value = value; }
        public virtual P<string> ExploreNameProperty { get => _ExploreNameProperty; set => _ExploreNameProperty = value; }
        public virtual string ExploreName { get => ExploreNameProperty.Value; set => ExploreNameProperty.Value = value; }
        public virtual P<string> IconProperty { get => _IconProperty; set => _IconProperty = value; }
        public virtual string Icon { get => IconProperty.Value; set => IconProperty.Value = value; }
        public virtual P<string> ExplainProperty { get => _ExplainProperty; set => _ExplainProperty = value; }
        public virtual string Explain { get => ExplainProperty.Value; set => ExplainProperty.Value = value; }
        public virtual P<bool> IsObtainProperty { get => _IsObtainProperty; set => _IsObtainProperty = value; }
        /// <summary>
        /// FigureItemView's Click ignores taps while this is false, so no card opens and SetCheck
        /// is never sent.
        /// </summary>
        public virtual bool IsObtain { get => IsObtainProperty.Value; set => IsObtainProperty.Value = value; }
        public virtual P<bool> IsCheckProperty { get => _IsCheckProperty; set => _IsCheckProperty = value; }
        /// <summary>
        /// While false, a tap on an obtained figure sends SetCheck before the card opens. Once
        /// true, the tap only opens the card.
        /// </summary>
        public virtual bool IsCheck { get => IsCheckProperty.Value; set => IsCheckProperty.Value = value; }
        public virtual P<bool> RefreshViewProperty { get => _RefreshViewProperty; set => _RefreshViewProperty = value; }
        public virtual bool RefreshView { get => RefreshViewProperty.Value; set => RefreshViewProperty.Value = value; }
        public virtual P<Texture2D> FigurePictureProperty { get => _FigurePictureProperty; set => _FigurePictureProperty = value; }
        public virtual Texture2D FigurePicture { get => FigurePictureProperty.Value; set => FigurePictureProperty.Value = value; }
        public virtual Signal<SetCheckCommand> SetCheck { get => _SetCheck; set => _SetCheck = value; }

        public override void Bind()
        {
            base.Bind();
            // The signal and every property are created fresh here. Binding again replaces them,
            // and bindings made to the old instances keep pointing at those.
            SetCheck = new Signal<SetCheckCommand>(this);
            // Each property's name string equals its property name and the key Read and Write use,
            // e.g. "FigureId".
            _FigureIdProperty = new P<int>(this, "FigureId");
            _NameProperty = new P<string>(this, "Name");
            _LabelProperty = new P<string>(this, "Label");
            _FigureTypeProperty = new P<int>(this, "FigureType");
            _ExploreIdProperty = new P<int>(this, "ExploreId");
            _ExploreNameProperty = new P<string>(this, "ExploreName");
            _IconProperty = new P<string>(this, "Icon");
            _ExplainProperty = new P<string>(this, "Explain");
            _IsObtainProperty = new P<bool>(this, "IsObtain");
            _IsCheckProperty = new P<bool>(this, "IsCheck");
            _RefreshViewProperty = new P<bool>(this, "RefreshView");
            _FigurePictureProperty = new P<Texture2D>(this, "FigurePicture");
        }

        /// <summary>
        /// Reads each key and assigns it through the accessors, so Bind must have run first.
        /// Example: a stream with FigureId 7 and IsObtain true sets FigureIdProperty.Value to 7 and
        /// IsObtainProperty.Value to true, and the bound views see both.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // A key missing from the stream yields whatever the stream's Deserialize call returns
            // for it.
            FigureId = stream.DeserializeInt("FigureId");
            Name = stream.DeserializeString("Name");
            Label = stream.DeserializeString("Label");
            FigureType = stream.DeserializeInt("FigureType");
            ExploreId = stream.DeserializeInt("ExploreId");
            ExploreName = stream.DeserializeString("ExploreName");
            Icon = stream.DeserializeString("Icon");
            Explain = stream.DeserializeString("Explain");
            IsObtain = stream.DeserializeBool("IsObtain");
            IsCheck = stream.DeserializeBool("IsCheck");
            RefreshView = stream.DeserializeBool("RefreshView");
        }

        /// <summary>
        /// Mirror of Read with the same eleven keys in the same order. A key added to only one of
        /// the two methods is lost on a write-then-read round trip.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("FigureId", FigureId);
            stream.SerializeString("Name", Name);
            stream.SerializeString("Label", Label);
            stream.SerializeInt("FigureType", FigureType);
            stream.SerializeInt("ExploreId", ExploreId);
            stream.SerializeString("ExploreName", ExploreName);
            stream.SerializeString("Icon", Icon);
            stream.SerializeString("Explain", Explain);
            stream.SerializeBool("IsObtain", IsObtain);
            stream.SerializeBool("IsCheck", IsCheck);
            stream.SerializeBool("RefreshView", RefreshView);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // The name "SetCheck" pairs the signal with its command entry.
            list.Add(new ViewModelCommandInfo("SetCheck", SetCheck) { ParameterType = typeof(int) });
        }

        /// <summary>
        /// All twelve properties are listed with the same four false flags, FigurePicture included,
        /// although Read and Write skip it.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_FigureIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LabelProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FigureTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ExploreIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ExploreNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ExplainProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsObtainProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsCheckProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RefreshViewProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FigurePictureProperty, false, false, false, false));
        }
    }
}
