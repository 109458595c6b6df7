/*
 * Holds one string, Audio, which Bind creates and which Write and Read save and restore under the
 * key Audio.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class TapViewModelBase : ViewModel
    {
        /// <summary>
        /// Null until Bind runs, so Audio can be read or set only after Bind.
        /// </summary>
        private P<string> _AudioProperty;

        public TapViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<string> AudioProperty { get => _AudioProperty; set => _AudioProperty = value; }
        /// <summary>
        /// TapController sets this to null when no tape comes back from the server.
        /// </summary>
        public virtual string Audio { get => AudioProperty.Value; set => AudioProperty.Value = value; }

        public override void Bind()
        {
            base.Bind();
            _AudioProperty = new P<string>(this, "Audio");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            Audio = stream.DeserializeString("Audio");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Audio", Audio);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_AudioProperty, false, false, false, false));
        }
    }
}
