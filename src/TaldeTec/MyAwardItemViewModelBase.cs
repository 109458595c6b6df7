/*
 * Holds one award item's bindable state: three ints (ItemId, Type and AwardType), six strings and
 * four flags, with no commands of its own. Bind creates each P wrapper, and every plain accessor
 * dereferences its wrapper, so the accessors throw NullReferenceException until Bind has run. Read
 * and Write copy all thirteen values through an ISerializerStream under keys equal to the property
 * names. FillProperties registers the same thirteen wrappers with all flags false. There is no
 * FillCommands override, so only what the base ViewModel lists is exposed as commands.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class MyAwardItemViewModelBase : ViewModel
    {
        /// <summary>
        /// These are integer wrappers. ItemId, Type and AwardType are three separate values, each
        /// stored and serialized under its own key.
        /// </summary>
        private P<int> _ItemIdProperty;
        private P<int> _TypeProperty;
        private P<int> _AwardTypeProperty;
        /// <summary>
        /// These are six string wrappers; nothing in this class checks, trims or replaces a null
        /// value passed to them.
        /// </summary>
        private P<string> _NameProperty;
        private P<string> _IntroProperty;
        private P<string> _IconNameProperty;
        private P<string> _AddressProperty;
        private P<string> _DateLineProperty;
        private P<string> _CodeProperty;
        /// <summary>
        /// These are four flag wrappers, each serialized with SerializeBool and DeserializeBool
        /// under its own name.
        /// </summary>
        private P<bool> _IsUseProperty;
        private P<bool> _IsPastDueProperty;
        private P<bool> _IsButtonProperty;
        private P<bool> _BtnStateProperty;

        public MyAwardItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        /// <summary>
        /// The setter of each Property accessor replaces the private field itself, and that field
        /// is what the value accessors and FillProperties read. Swapping a wrapper after binding
        /// therefore redirects ItemId and the others to the new instance.
        /// </summary>
        public virtual P<int> ItemIdProperty { get => _ItemIdProperty; set => _ItemIdProperty = value; }
        public virtual int ItemId { get => ItemIdProperty.Value; set => ItemIdProperty.Value = value; }
        public virtual P<int> TypeProperty { get => _TypeProperty; set => _TypeProperty = value; }
        public virtual int Type { get => TypeProperty.Value; set => TypeProperty.Value = value; }
        public virtual P<int> AwardTypeProperty { get => _AwardTypeProperty; set => _AwardTypeProperty = value; }
        public virtual int AwardType { get => AwardTypeProperty.Value; set => AwardTypeProperty.Value = value; }
        public virtual P<string> NameProperty { get => _NameProperty; set => _NameProperty = value; }
        public virtual string Name { get => NameProperty.Value; set => NameProperty.Value = value; }
        public virtual P<string> IntroProperty { get => _IntroProperty; set => _IntroProperty = value; }
        public virtual string Intro { get => IntroProperty.Value; set => IntroProperty.Value = value; }
        public virtual P<string> IconNameProperty { get => _IconNameProperty; set => _IconNameProperty = value; }
        public virtual string IconName { get => IconNameProperty.Value; set => IconNameProperty.Value = value; }
        public virtual P<string> AddressProperty { get => _AddressProperty; set => _AddressProperty = value; }
        public virtual string Address { get => AddressProperty.Value; set => AddressProperty.Value = value; }
        public virtual P<string> DateLineProperty { get => _DateLineProperty; set => _DateLineProperty = value; }
        public virtual string DateLine { get => DateLineProperty.Value; set => DateLineProperty.Value = value; }
        public virtual P<string> CodeProperty { get => _CodeProperty; set => _CodeProperty = value; }
        public virtual string Code { get => CodeProperty.Value; set => CodeProperty.Value = value; }
        public virtual P<bool> IsUseProperty { get => _IsUseProperty; set => _IsUseProperty = value; }
        public virtual bool IsUse { get => IsUseProperty.Value; set => IsUseProperty.Value = value; }
        public virtual P<bool> IsPastDueProperty { get => _IsPastDueProperty; set => _IsPastDueProperty = value; }
        public virtual bool IsPastDue { get => IsPastDueProperty.Value; set => IsPastDueProperty.Value = value; }
        public virtual P<bool> IsButtonProperty { get => _IsButtonProperty; set => _IsButtonProperty = value; }
        public virtual bool IsButton { get => IsButtonProperty.Value; set => IsButtonProperty.Value = value; }
        public virtual P<bool> BtnStateProperty { get => _BtnStateProperty; set => _BtnStateProperty = value; }
        public virtual bool BtnState { get => BtnStateProperty.Value; set => BtnStateProperty.Value = value; }

        public override void Bind()
        {
            base.Bind();
            // Each wrapper is given this view model and a name. The names match the serializer
            // keys in Read and Write, so a rename has to change all three places. Unlike the other
            // view models here, this level creates no signals.
            _ItemIdProperty = new P<int>(this, "ItemId");
            _TypeProperty = new P<int>(this, "Type");
            _AwardTypeProperty = new P<int>(this, "AwardType");
            _NameProperty = new P<string>(this, "Name");
            _IntroProperty = new P<string>(this, "Intro");
            _IconNameProperty = new P<string>(this, "IconName");
            _AddressProperty = new P<string>(this, "Address");
            _DateLineProperty = new P<string>(this, "DateLine");
            _CodeProperty = new P<string>(this, "Code");
            _IsUseProperty = new P<bool>(this, "IsUse");
            _IsPastDueProperty = new P<bool>(this, "IsPastDue");
            _IsButtonProperty = new P<bool>(this, "IsButton");
            _BtnStateProperty = new P<bool>(this, "BtnState");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Read takes values in the same order and under the same keys that Write emits them,
            // assigning each through its value accessor so it lands in the wrapper that Bind
            // created. A new property must be added to both lists at the same position.
            ItemId = stream.DeserializeInt("ItemId");
            Type = stream.DeserializeInt("Type");
            AwardType = stream.DeserializeInt("AwardType");
            Name = stream.DeserializeString("Name");
            Intro = stream.DeserializeString("Intro");
            IconName = stream.DeserializeString("IconName");
            Address = stream.DeserializeString("Address");
            DateLine = stream.DeserializeString("DateLine");
            Code = stream.DeserializeString("Code");
            IsUse = stream.DeserializeBool("IsUse");
            IsPastDue = stream.DeserializeBool("IsPastDue");
            IsButton = stream.DeserializeBool("IsButton");
            BtnState = stream.DeserializeBool("BtnState");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Write covers all thirteen values. There is no deep-serialization gate, because this
            // view model has no collection member.
            stream.SerializeInt("ItemId", ItemId);
            stream.SerializeInt("Type", Type);
            stream.SerializeInt("AwardType", AwardType);
            stream.SerializeString("Name", Name);
            stream.SerializeString("Intro", Intro);
            stream.SerializeString("IconName", IconName);
            stream.SerializeString("Address", Address);
            stream.SerializeString("DateLine", DateLine);
            stream.SerializeString("Code", Code);
            stream.SerializeBool("IsUse", IsUse);
            stream.SerializeBool("IsPastDue", IsPastDue);
            stream.SerializeBool("IsButton", IsButton);
            stream.SerializeBool("BtnState", BtnState);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // This registers the thirteen wrappers in declaration order, each with all four flags
            // false. A new property needs a line here as well as in Bind, Read and Write.
            list.Add(new ViewModelPropertyInfo(_ItemIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_AwardTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IntroProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IconNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_AddressProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DateLineProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CodeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsUseProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsPastDueProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsButtonProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BtnStateProperty, false, false, false, false));
        }
    }
}
