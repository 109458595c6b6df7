/*
 * Holds a recommendation's Title and Intro. Bind creates both fields, and Read and Write carry
 * them under the keys Title and Intro. The fields stay null until Bind runs, so Title and Intro
 * cannot be read or set before then.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class ServeItemViewModelBase : ViewModel
    {
        private P<string> _TitleProperty;
        private P<string> _IntroProperty;

        public ServeItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        /// <summary>
        /// Title and Intro read and write through the Value of the field that each P-typed property
        /// exposes.
        /// </summary>
        public virtual P<string> TitleProperty { get => _TitleProperty; set => _TitleProperty = value; }
        public virtual string Title { get => TitleProperty.Value; set => TitleProperty.Value = value; }
        public virtual P<string> IntroProperty { get => _IntroProperty; set => _IntroProperty = value; }
        public virtual string Intro { get => IntroProperty.Value; set => IntroProperty.Value = value; }

        public override void Bind()
        {
            base.Bind();
            _TitleProperty = new P<string>(this, "Title");
            _IntroProperty = new P<string>(this, "Intro");
        }

        /// <summary>
        /// Reads in the same order and under the same keys that Write uses, after the base's own
        /// values.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            Title = stream.DeserializeString("Title");
            Intro = stream.DeserializeString("Intro");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Title", Title);
            stream.SerializeString("Intro", Intro);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Listed with every flag false, in the same order in which Bind creates the fields.
            list.Add(new ViewModelPropertyInfo(_TitleProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IntroProperty, false, false, false, false));
        }
    }
}
