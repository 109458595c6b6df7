/*
 * Holds the eight values of one shop item, each in its own P-typed field, and moves them through
 * Bind, Read, Write and FillProperties. Bind must run before any value is read or written, because
 * the fields stay null until Bind creates them and every plain property goes through its field's
 * Value. Read and Write use the same keys in the same order, so a value Write stores under a name
 * is the one Read takes back under that name. FillProperties lists the fields in that order as
 * well.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class SellItemViewModelBase : ViewModel
    {
        /// <summary>
        /// Null until Bind runs; the public properties below read and write through these fields.
        /// </summary>
        private P<int> _ItemIdProperty;
        private P<string> _NameProperty;
        private P<string> _IconNameProperty;
        private P<int> _GradeProperty;
        private P<int> _DateLineProperty;
        private P<float> _MoneyProperty;
        private P<int> _ItemTypeProperty;
        private P<bool> _IsCanExchangeProperty;

        public SellItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        /// <summary>
        /// In each pair below, the P-typed property exposes the field itself and the plain property
        /// reads and writes that field's Value. Assigning a new object through the P-typed setter
        /// therefore also changes what the plain property reads and writes.
        /// </summary>
        public virtual P<int> ItemIdProperty { get => _ItemIdProperty; set => _ItemIdProperty = value; }
        public virtual int ItemId { get => ItemIdProperty.Value; set => ItemIdProperty.Value = value; }
        public virtual P<string> NameProperty { get => _NameProperty; set => _NameProperty = value; }
        public virtual string Name { get => NameProperty.Value; set => NameProperty.Value = value; }
        public virtual P<string> IconNameProperty { get => _IconNameProperty; set => _IconNameProperty = value; }
        public virtual string IconName { get => IconNameProperty.Value; set => IconNameProperty.Value = value; }
        public virtual P<int> GradeProperty { get => _GradeProperty; set => _GradeProperty = value; }
        public virtual int Grade { get => GradeProperty.Value; set => GradeProperty.Value = value; }
        public virtual P<int> DateLineProperty { get => _DateLineProperty; set => _DateLineProperty = value; }
        public virtual int DateLine { get => DateLineProperty.Value; set => DateLineProperty.Value = value; }
        public virtual P<float> MoneyProperty { get => _MoneyProperty; set => _MoneyProperty = value; }
        public virtual float Money { get => MoneyProperty.Value; set => MoneyProperty.Value = value; }
        public virtual P<int> ItemTypeProperty { get => _ItemTypeProperty; set => _ItemTypeProperty = value; }
        public virtual int ItemType { get => ItemTypeProperty.Value; set => ItemTypeProperty.Value = value; }
        public virtual P<bool> IsCanExchangeProperty { get => _IsCanExchangeProperty; set => _IsCanExchangeProperty = value; }
        public virtual bool IsCanExchange { get => IsCanExchangeProperty.Value; set => IsCanExchangeProperty.Value = value; }

        /// <summary>
        /// Calls the base first, then creates each field under the key name that Read and Write
        /// use. Calling it again assigns new instances to every field.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            _ItemIdProperty = new P<int>(this, "ItemId");
            _NameProperty = new P<string>(this, "Name");
            _IconNameProperty = new P<string>(this, "IconName");
            _GradeProperty = new P<int>(this, "Grade");
            _DateLineProperty = new P<int>(this, "DateLine");
            _MoneyProperty = new P<float>(this, "Money");
            _ItemTypeProperty = new P<int>(this, "ItemType");
            _IsCanExchangeProperty = new P<bool>(this, "IsCanExchange");
        }

        public override void Read(ISerializerStream stream)
        {
            // The base reads its own values first, which matches Write, where the base writes its
            // values before these.
            base.Read(stream);
            // Each setter goes through its field, so Bind must already have run or this
            // dereferences null.
            ItemId = stream.DeserializeInt("ItemId");
            Name = stream.DeserializeString("Name");
            IconName = stream.DeserializeString("IconName");
            Grade = stream.DeserializeInt("Grade");
            DateLine = stream.DeserializeInt("DateLine");
            // Money is read and written as a float; each other value uses the int, string or bool
            // call that fits its type.
            Money = stream.DeserializeFloat("Money");
            ItemType = stream.DeserializeInt("ItemType");
            IsCanExchange = stream.DeserializeBool("IsCanExchange");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // The keys and their order here match Read exactly; renaming one on a single side
            // loses that value on the next Read.
            stream.SerializeInt("ItemId", ItemId);
            stream.SerializeString("Name", Name);
            stream.SerializeString("IconName", IconName);
            stream.SerializeInt("Grade", Grade);
            stream.SerializeInt("DateLine", DateLine);
            stream.SerializeFloat("Money", Money);
            stream.SerializeInt("ItemType", ItemType);
            stream.SerializeBool("IsCanExchange", IsCanExchange);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            // The base's entries come first, then the eight fields in declaration order, each with
            // all four flags false.
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_ItemIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IconNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GradeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DateLineProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_MoneyProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsCanExchangeProperty, false, false, false, false));
        }
    }
}
