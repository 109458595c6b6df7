/*
 * Holds a ticket detail screen's bindable state (scene name, price and on-sale flag) and a
 * BuyTicket signal. Bind must run first, because it creates every observable property and the
 * signal. Before Bind, the plain accessors such as SceneName throw a NullReferenceException
 * because their P field is still null. Read and Write carry the three values through a serializer
 * stream under matching keys. FillCommands and FillProperties report the signal and the properties
 * to the framework.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class TicketDetailViewModelBase : ViewModel
    {
        /// <summary>
        /// Observable backing store for SceneName; it stays null until Bind.
        /// </summary>
        private P<string> _SceneNameProperty;
        private P<string> _PriceProperty;
        private P<bool> _IsOnSellProperty;
        private Signal<BuyTicketCommand> _BuyTicket;

        public TicketDetailViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<string> SceneNameProperty { get => _SceneNameProperty; set => _SceneNameProperty = value; }
        public virtual string SceneName { get => SceneNameProperty.Value; set => SceneNameProperty.Value = value; }
        public virtual P<string> PriceProperty { get => _PriceProperty; set => _PriceProperty = value; }
        public virtual string Price { get => PriceProperty.Value; set => PriceProperty.Value = value; }
        public virtual P<bool> IsOnSellProperty { get => _IsOnSellProperty; set => _IsOnSellProperty = value; }
        public virtual bool IsOnSell { get => IsOnSellProperty.Value; set => IsOnSellProperty.Value = value; }
        public virtual Signal<BuyTicketCommand> BuyTicket { get => _BuyTicket; set => _BuyTicket = value; }

        public override void Bind()
        {
            base.Bind();
            BuyTicket = new Signal<BuyTicketCommand>(this);
            // The name string is how the framework identifies the property, and it matches the key
            // Read and Write use for the same value.
            _SceneNameProperty = new P<string>(this, "SceneName");
            _PriceProperty = new P<string>(this, "Price");
            _IsOnSellProperty = new P<bool>(this, "IsOnSell");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Keys mirror those in Write, so a stream written by Write reads back into the same
            // three properties.
            SceneName = stream.DeserializeString("SceneName");
            Price = stream.DeserializeString("Price");
            IsOnSell = stream.DeserializeBool("IsOnSell");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("SceneName", SceneName);
            stream.SerializeString("Price", Price);
            stream.SerializeBool("IsOnSell", IsOnSell);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType is typeof(void), so the command takes no parameter value.
            list.Add(new ViewModelCommandInfo("BuyTicket", BuyTicket) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_SceneNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PriceProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsOnSellProperty, false, false, false, false));
        }
    }
}
