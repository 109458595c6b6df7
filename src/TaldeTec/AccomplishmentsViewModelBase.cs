/*
 * Reactive view model for the achievements list: an AccomplishmentSum text property, a collection
 * of item view models and a GetAccomplishments signal, all created in Bind. Read and Write always
 * handle the sum but handle the item collection only when the stream is in deep mode, so a shallow
 * stream carries only the sum.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM.ViewModels;
    using UniRx;
    using UnityEngine;

    public partial class AccomplishmentsViewModelBase  : ViewModel
    {
        public AccomplishmentsViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
            
        }
        /// <summary>
        /// Both fields stay null until Bind; AccomplishmentSum and AccomplishmentItem dereference
        /// them, so using either before Bind throws NullReferenceException.
        /// </summary>
        private P<string> _AccomplishmentSumProperty;

        private ModelCollection<AccomplishmentItemViewModel> _AccomplishmentItem;

        public virtual P<string> AccomplishmentSumProperty
        {
            get { return _AccomplishmentSumProperty; }
            set { _AccomplishmentSumProperty = value; }
        }

        public virtual string AccomplishmentSum
        {
            get { return AccomplishmentSumProperty.Value; }
            set { AccomplishmentSumProperty.Value = value; }
        }

        public virtual ModelCollection<AccomplishmentItemViewModel> AccomplishmentItem
        {
            get { return _AccomplishmentItem; }
            set { _AccomplishmentItem = value; }
        }

        private Signal<GetAccomplishmentsCommand> _GetAccomplishments;

        public virtual Signal<GetAccomplishmentsCommand> GetAccomplishments
        {
            get { return _GetAccomplishments;}
            set { _GetAccomplishments = value; }
        }

        /// <summary>
        /// The signal is created first with this model as owner; the property and collection get
        /// names that match their serialization keys.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.GetAccomplishments = new Signal<GetAccomplishmentsCommand>(this);

            _AccomplishmentSumProperty = new P<string>(this, "AccomplishmentSum");
            _AccomplishmentItem = new ModelCollection<AccomplishmentItemViewModel>(this, "AccomplishmentItem");
        }

        public virtual void ExecuteGetAccomplishments()
        {
            this.GetAccomplishments.OnNext(new GetAccomplishmentsCommand());
        }

        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            AccomplishmentSum = stream.DeserializeString("AccomplishmentSum");
            // In deep mode the collection is cleared before the stored items are added, so items
            // are replaced rather than appended. Example: three items in memory and two in the
            // stream leave two.
            if (stream.DeepSerialize)
            {
                AccomplishmentItem.Clear();
                AccomplishmentItem.AddRange(stream.DeserializeObjectArray<AccomplishmentItemViewModel>("AccomplishmentItem"));
            }
        }

        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("AccomplishmentSum", AccomplishmentSum);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("AccomplishmentItem", AccomplishmentItem);
            }
        }

        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetAccomplishments", this.GetAccomplishments)
            {
			    ParameterType = typeof(void)
		    });
        }

        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_AccomplishmentSumProperty, false, false, false, false));
            // The collection entry sets the first two flags true, unlike every scalar property
            // here and in the item view model.
            list.Add(new ViewModelPropertyInfo(_AccomplishmentItem, true, true, false, false));
        }
    }
}
