/*
 * Holds the state of a public place's detail screen: its id, title, time and tip strings, intro
 * text, image texture and an intro height delta. It also holds two parameterless signals, IdChange
 * and BackBtn. Bind creates the signals and the holders that every accessor goes through, so it
 * must run first. Read and Write carry the six plain values under matching keys but leave out the
 * texture, and FillCommands and FillProperties list the two signals and the seven holders.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;

    public class PublicPlaceDetailInfoViewModelBase : ViewModel
    {
        private P<int> _PublicPlaceIdProperty;
        private P<string> _TitleProperty;
        private P<string> _TimeStrProperty;
        private P<string> _TipStrProperty;
        private P<string> _IntroProperty;
        private P<Texture2D> _ImageProperty;
        private P<float> _IntroDeltaHeightProperty;
        /// <summary>
        /// Like the holders above them, the signals are null until Bind.
        /// </summary>
        private Signal<IdChangeCommand> _IdChange;
        private Signal<BackBtnCommand> _BackBtn;

        public PublicPlaceDetailInfoViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        /// <summary>
        /// The plain accessors go through the virtual holder accessors and then their Value, so
        /// they throw if used before Bind has made the holders.
        /// </summary>
        public virtual P<int> PublicPlaceIdProperty { get => _PublicPlaceIdProperty; set => _PublicPlaceIdProperty = value; }
        public virtual int PublicPlaceId { get => PublicPlaceIdProperty.Value; set => PublicPlaceIdProperty.Value = value; }
        public virtual P<string> TitleProperty { get => _TitleProperty; set => _TitleProperty = value; }
        public virtual string Title { get => TitleProperty.Value; set => TitleProperty.Value = value; }
        public virtual P<string> TimeStrProperty { get => _TimeStrProperty; set => _TimeStrProperty = value; }
        public virtual string TimeStr { get => TimeStrProperty.Value; set => TimeStrProperty.Value = value; }
        public virtual P<string> TipStrProperty { get => _TipStrProperty; set => _TipStrProperty = value; }
        public virtual string TipStr { get => TipStrProperty.Value; set => TipStrProperty.Value = value; }
        public virtual P<string> IntroProperty { get => _IntroProperty; set => _IntroProperty = value; }
        public virtual string Intro { get => IntroProperty.Value; set => IntroProperty.Value = value; }
        public virtual P<Texture2D> ImageProperty { get => _ImageProperty; set => _ImageProperty = value; }
        public virtual Texture2D Image { get => ImageProperty.Value; set => ImageProperty.Value = value; }
        public virtual P<float> IntroDeltaHeightProperty { get => _IntroDeltaHeightProperty; set => _IntroDeltaHeightProperty = value; }
        public virtual float IntroDeltaHeight { get => IntroDeltaHeightProperty.Value; set => IntroDeltaHeightProperty.Value = value; }
        public virtual Signal<IdChangeCommand> IdChange { get => _IdChange; set => _IdChange = value; }
        public virtual Signal<BackBtnCommand> BackBtn { get => _BackBtn; set => _BackBtn = value; }

        public override void Bind()
        {
            base.Bind();
            IdChange = new Signal<IdChangeCommand>(this);
            BackBtn = new Signal<BackBtnCommand>(this);
            _PublicPlaceIdProperty = new P<int>(this, "PublicPlaceId");
            _TitleProperty = new P<string>(this, "Title");
            _TimeStrProperty = new P<string>(this, "TimeStr");
            _TipStrProperty = new P<string>(this, "TipStr");
            _IntroProperty = new P<string>(this, "Intro");
            // Image gets a holder like the others, but as a Texture2D it is left out of Read and
            // Write.
            _ImageProperty = new P<Texture2D>(this, "Image");
            _IntroDeltaHeightProperty = new P<float>(this, "IntroDeltaHeight");
        }

        /// <summary>
        /// Reads six values, all but Image, through the setters, so Bind must have run. A fresh
        /// instance has no image until one is assigned, while an existing instance keeps its
        /// current texture.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            PublicPlaceId = stream.DeserializeInt("PublicPlaceId");
            Title = stream.DeserializeString("Title");
            TimeStr = stream.DeserializeString("TimeStr");
            TipStr = stream.DeserializeString("TipStr");
            Intro = stream.DeserializeString("Intro");
            // IntroDeltaHeight is read as a float to match SerializeFloat in Write, so changing
            // its type means changing both.
            IntroDeltaHeight = stream.DeserializeFloat("IntroDeltaHeight");
        }

        /// <summary>
        /// Writes the same six keys that Read expects, after the base's own fields.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("PublicPlaceId", PublicPlaceId);
            stream.SerializeString("Title", Title);
            stream.SerializeString("TimeStr", TimeStr);
            stream.SerializeString("TipStr", TipStr);
            stream.SerializeString("Intro", Intro);
            stream.SerializeFloat("IntroDeltaHeight", IntroDeltaHeight);
        }

        /// <summary>
        /// Registers both signals under names equal to their properties; ParameterType void marks
        /// that neither takes an argument.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("IdChange", IdChange) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("BackBtn", BackBtn) { ParameterType = typeof(void) });
        }

        /// <summary>
        /// Lists all seven holders, Image included, with every flag false, after the base's
        /// entries. It uses the fields directly, so an overridden holder accessor does not change
        /// the list.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_PublicPlaceIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TitleProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TimeStrProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TipStrProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IntroProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ImageProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IntroDeltaHeightProperty, false, false, false, false));
        }
    }
}
