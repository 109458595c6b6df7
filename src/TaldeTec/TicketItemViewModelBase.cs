/*
 * Holds one ticket list item's bindable state: scene name, price, attention and intro text, an
 * on-sale flag, two textures and a GotoDettail signal. Bind creates all seven observable
 * properties and the signal, and until it runs the plain accessors throw a NullReferenceException
 * on the null P fields. Read and Write persist only the four strings and the flag. Icon and
 * DetailIcon are never serialized and must be set again after a Read. FillCommands and
 * FillProperties list the signal and all seven properties, textures included, for the framework.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;

    public class TicketItemViewModelBase : ViewModel
    {
        private P<string> _SceneNameProperty;
        private P<string> _PriceProperty;
        private P<string> _AttentionProperty;
        private P<string> _IntroProperty;
        private P<bool> _IsOnSellProperty;
        /// <summary>
        /// Texture for the item, kept only in memory; Read and Write skip it.
        /// </summary>
        private P<Texture2D> _IconProperty;
        /// <summary>
        /// Second texture, also left out of serialization like Icon.
        /// </summary>
        private P<Texture2D> _DetailIconProperty;
        private Signal<GotoDettailCommand> _GotoDettail;

        public TicketItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<string> SceneNameProperty { get => _SceneNameProperty; set => _SceneNameProperty = value; }
        public virtual string SceneName { get => SceneNameProperty.Value; set => SceneNameProperty.Value = value; }
        public virtual P<string> PriceProperty { get => _PriceProperty; set => _PriceProperty = value; }
        public virtual string Price { get => PriceProperty.Value; set => PriceProperty.Value = value; }
        public virtual P<string> AttentionProperty { get => _AttentionProperty; set => _AttentionProperty = value; }
        public virtual string Attention { get => AttentionProperty.Value; set => AttentionProperty.Value = value; }
        public virtual P<string> IntroProperty { get => _IntroProperty; set => _IntroProperty = value; }
        public virtual string Intro { get => IntroProperty.Value; set => IntroProperty.Value = value; }
        public virtual P<bool> IsOnSellProperty { get => _IsOnSellProperty; set => _IsOnSellProperty = value; }
        public virtual bool IsOnSell { get => IsOnSellProperty.Value; set => IsOnSellProperty.Value = value; }
        public virtual P<Texture2D> IconProperty { get => _IconProperty; set => _IconProperty = value; }
        public virtual Texture2D Icon { get => IconProperty.Value; set => IconProperty.Value = value; }
        public virtual P<Texture2D> DetailIconProperty { get => _DetailIconProperty; set => _DetailIconProperty = value; }
        public virtual Texture2D DetailIcon { get => DetailIconProperty.Value; set => DetailIconProperty.Value = value; }
        public virtual Signal<GotoDettailCommand> GotoDettail { get => _GotoDettail; set => _GotoDettail = value; }

        public override void Bind()
        {
            base.Bind();
            // The signal is made alongside the properties, so GotoDettail is null before Bind like
            // every P field here.
            GotoDettail = new Signal<GotoDettailCommand>(this);
            // Each name string matches the key used for the same value in Read and Write.
            _SceneNameProperty = new P<string>(this, "SceneName");
            _PriceProperty = new P<string>(this, "Price");
            _AttentionProperty = new P<string>(this, "Attention");
            _IntroProperty = new P<string>(this, "Intro");
            _IsOnSellProperty = new P<bool>(this, "IsOnSell");
            _IconProperty = new P<Texture2D>(this, "Icon");
            _DetailIconProperty = new P<Texture2D>(this, "DetailIcon");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Only five values are read; the two Texture2D properties keep whatever they held
            // before the call.
            SceneName = stream.DeserializeString("SceneName");
            Price = stream.DeserializeString("Price");
            Attention = stream.DeserializeString("Attention");
            Intro = stream.DeserializeString("Intro");
            IsOnSell = stream.DeserializeBool("IsOnSell");
        }

        public override void Write(ISerializerStream stream)
        {
            // Keys and types here mirror Read. For example, IsOnSell goes out as a bool under the
            // key IsOnSell and comes back through DeserializeBool.
            base.Write(stream);
            stream.SerializeString("SceneName", SceneName);
            stream.SerializeString("Price", Price);
            stream.SerializeString("Attention", Attention);
            stream.SerializeString("Intro", Intro);
            stream.SerializeBool("IsOnSell", IsOnSell);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // The command carries no parameter, as ParameterType is typeof(void).
            list.Add(new ViewModelCommandInfo("GotoDettail", GotoDettail) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_SceneNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PriceProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_AttentionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IntroProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsOnSellProperty, false, false, false, false));
            // The textures are listed for binding even though Read and Write leave them out.
            list.Add(new ViewModelPropertyInfo(_IconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DetailIconProperty, false, false, false, false));
        }
    }
}
