/*
 * Reactive view model for one achievement: eight observable properties and a ClickAccomplishment
 * signal, all created in Bind. Plain accessors such as Name read and write the Value of the
 * matching P object, so views bound to NameProperty follow each assignment. Read and Write persist
 * seven of the values by key, while FillProperties and FillCommands describe the properties and
 * the signal to uFrame.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM.ViewModels;
    using UniRx;
    using UnityEngine;

    public partial class AccomplishmentItemViewModelBase  : ViewModel
    {
        public AccomplishmentItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
            
        }
        /// <summary>
        /// Null until Bind runs; the value accessors below dereference these fields, so getting or
        /// setting Name, State or any other value before Bind throws NullReferenceException.
        /// </summary>
        private P<Texture2D> _BadgePictureProperty;

        private P<string> _GetTimeProperty;

        private P<int> _GradeProperty;

        private P<int> _IdProperty;

        private P<string> _ConditionProperty;

        private P<int> _StateProperty;

        private P<int> _OrderProperty;

        private P<string> _NameProperty;

        /// <summary>
        /// The property objects are exposed so views can bind to them, as the item view does with
        /// BadgePictureProperty, NameProperty and StateProperty.
        /// </summary>
        public virtual P<Texture2D> BadgePictureProperty
        {
            get { return _BadgePictureProperty; }
            set { _BadgePictureProperty = value; }
        }

        public virtual P<string> GetTimeProperty
        {
            get { return _GetTimeProperty; }
            set { _GetTimeProperty = value; }
        }

        public virtual P<int> GradeProperty
        {
            get { return _GradeProperty; }
            set { _GradeProperty = value; }
        }

        public virtual P<int> IdProperty
        {
            get { return _IdProperty; }
            set { _IdProperty = value; }
        }

        public virtual P<string> ConditionProperty
        {
            get { return _ConditionProperty; }
            set { _ConditionProperty = value; }
        }

        public virtual P<int> StateProperty
        {
            get { return _StateProperty; }
            set { _StateProperty = value; }
        }

        public virtual P<int> OrderProperty
        {
            get { return _OrderProperty; }
            set { _OrderProperty = value; }
        }

        public virtual P<string> NameProperty
        {
            get { return _NameProperty; }
            set { _NameProperty = value; }
        }

        /// <summary>
        /// Each value accessor goes through its P object, so a set here is seen by whatever is
        /// bound to the matching property object.
        /// </summary>
        public virtual Texture2D BadgePicture
        {
            get { return BadgePictureProperty.Value; }
            set { BadgePictureProperty.Value = value; }
        }

        public virtual string GetTime
        {
            get { return GetTimeProperty.Value; }
            set { GetTimeProperty.Value = value; }
        }

        public virtual int Grade
        {
            get { return GradeProperty.Value; }
            set { GradeProperty.Value = value; }
        }

        public virtual int Id
        {
            get { return IdProperty.Value; }
            set { IdProperty.Value = value; }
        }

        public virtual string Condition
        {
            get { return ConditionProperty.Value; }
            set { ConditionProperty.Value = value; }
        }

        public virtual int State
        {
            get { return StateProperty.Value; }
            set { StateProperty.Value = value; }
        }

        public virtual int Order
        {
            get { return OrderProperty.Value; }
            set { OrderProperty.Value = value; }
        }

        public virtual string Name
        {
            get { return NameProperty.Value; }
            set { NameProperty.Value = value; }
        }

        /// <summary>
        /// AccomplishmentItemControllerBase sets this signal's Action to its click handler; the
        /// item view and the image component push commands into it with OnNext.
        /// </summary>
        private Signal<ClickAccomplishmentCommand> _ClickAccomplishment;

        public virtual Signal<ClickAccomplishmentCommand> ClickAccomplishment
        {
            get { return _ClickAccomplishment;}
            set { _ClickAccomplishment = value; }
        }

        public override void Bind()
        {
            base.Bind();
            // The signal is built with this model as owner, then each P gets the same name that
            // Read and Write use as its key.
            this.ClickAccomplishment = new Signal<ClickAccomplishmentCommand>(this);

            _BadgePictureProperty = new P<Texture2D>(this, "BadgePicture");
            _GetTimeProperty = new P<string>(this, "GetTime");
            _GradeProperty = new P<int>(this, "Grade");
            _IdProperty = new P<int>(this, "Id");
            _ConditionProperty = new P<string>(this, "Condition");
            _StateProperty = new P<int>(this, "State");
            _OrderProperty = new P<int>(this, "Order");
            _NameProperty = new P<string>(this, "Name");
        }

        public virtual void ExecuteClickAccomplishment()
        {
            // Sent without a Sender: the signal gives it this view model.
            this.ClickAccomplishment.OnNext(new ClickAccomplishmentCommand());
        }

        /// <summary>
        /// Values are looked up by key and assigned through the accessors, so Bind must have run
        /// first. BadgePicture is not among the keys read here or written in Write. Example: a
        /// model with Id 7 and State 1 written by Write comes back with Id 7 and State 1 through
        /// the same keys.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            GetTime = stream.DeserializeString("GetTime");
            Grade = stream.DeserializeInt("Grade");
            Id = stream.DeserializeInt("Id");
            Condition = stream.DeserializeString("Condition");
            State = stream.DeserializeInt("State");
            Order = stream.DeserializeInt("Order");
            Name = stream.DeserializeString("Name");
        }

        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("GetTime", GetTime);
            stream.SerializeInt("Grade", Grade);
            stream.SerializeInt("Id", Id);
            stream.SerializeString("Condition", Condition);
            stream.SerializeInt("State", State);
            stream.SerializeInt("Order", Order);
            stream.SerializeString("Name", Name);
        }

        /// <summary>
        /// Registers the signal under the name ClickAccomplishment with typeof(void) as its
        /// parameter type, matching the parameterless ExecuteClickAccomplishment.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ClickAccomplishment", this.ClickAccomplishment)
            {
			    ParameterType = typeof(void)
		    });
        }

        /// <summary>
        /// Lists all eight properties in declaration order with the four flags false; the item
        /// collection in AccomplishmentsViewModelBase is the entry that sets the first two true.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_BadgePictureProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GetTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GradeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ConditionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_StateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_OrderProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
        }
    }
}
