/*
 * Holds one trade record row's bindable state: a Name, two integers Type and Count, an IsLastOne
 * flag and a DateLine string. Bind creates the five observable properties, and the plain accessors
 * throw a NullReferenceException before it runs. Read and Write move all five through a serializer
 * stream under keys equal to the property names. FillProperties lists them for binding, and the
 * row has no commands.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class TradeRecordItemViewModelBase : ViewModel
    {
        private P<string> _NameProperty;
        /// <summary>
        /// Type is kept as a plain int, and nothing in this class gives its values a meaning.
        /// </summary>
        private P<int> _TypeProperty;
        private P<int> _CountProperty;
        private P<bool> _IsLastOneProperty;
        private P<string> _DateLineProperty;

        public TradeRecordItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<string> NameProperty { get => _NameProperty; set => _NameProperty = value; }
        public virtual string Name { get => NameProperty.Value; set => NameProperty.Value = value; }
        public virtual P<int> TypeProperty { get => _TypeProperty; set => _TypeProperty = value; }
        public virtual int Type { get => TypeProperty.Value; set => TypeProperty.Value = value; }
        public virtual P<int> CountProperty { get => _CountProperty; set => _CountProperty = value; }
        public virtual int Count { get => CountProperty.Value; set => CountProperty.Value = value; }
        public virtual P<bool> IsLastOneProperty { get => _IsLastOneProperty; set => _IsLastOneProperty = value; }
        public virtual bool IsLastOne { get => IsLastOneProperty.Value; set => IsLastOneProperty.Value = value; }
        public virtual P<string> DateLineProperty { get => _DateLineProperty; set => _DateLineProperty = value; }
        public virtual string DateLine { get => DateLineProperty.Value; set => DateLineProperty.Value = value; }

        public override void Bind()
        {
            base.Bind();
            // Names passed here equal the serializer keys; for example, "Count" names both the P
            // and the stored int.
            _NameProperty = new P<string>(this, "Name");
            _TypeProperty = new P<int>(this, "Type");
            _CountProperty = new P<int>(this, "Count");
            // IsLastOne is a plain flag set from outside; nothing here computes it from the
            // record's position.
            _IsLastOneProperty = new P<bool>(this, "IsLastOne");
            _DateLineProperty = new P<string>(this, "DateLine");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            Name = stream.DeserializeString("Name");
            // Integers go through DeserializeInt and the flag through DeserializeBool. Each must
            // match the Serialize call Write uses for the same key.
            Type = stream.DeserializeInt("Type");
            Count = stream.DeserializeInt("Count");
            IsLastOne = stream.DeserializeBool("IsLastOne");
            DateLine = stream.DeserializeString("DateLine");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Order and keys mirror Read, so a round trip of Write then Read restores all five
            // values.
            stream.SerializeString("Name", Name);
            stream.SerializeInt("Type", Type);
            stream.SerializeInt("Count", Count);
            stream.SerializeBool("IsLastOne", IsLastOne);
            stream.SerializeString("DateLine", DateLine);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // All five properties are listed, matching the set Bind creates.
            list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsLastOneProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DateLineProperty, false, false, false, false));
        }
    }
}
