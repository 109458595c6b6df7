/*
 * View model that holds an award parameter's Title and Content as observable properties. Bind
 * creates both P<string> objects, so the Title and Content accessors fail until Bind has run. Read
 * and Write move the two values through a serializer stream under the keys "Title" and "Content",
 * and FillProperties lists both properties for the framework.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class AwardParameterViewModelBase : ViewModel
    {
        private P<string> _TitleProperty;
        private P<string> _ContentProperty;

        public AwardParameterViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<string> TitleProperty { get => _TitleProperty; set => _TitleProperty = value; }
        /// <summary>
        /// Title has no storage of its own; it reads and writes TitleProperty.Value, and the P
        /// object holds the actual string.
        /// </summary>
        public virtual string Title { get => TitleProperty.Value; set => TitleProperty.Value = value; }
        public virtual P<string> ContentProperty { get => _ContentProperty; set => _ContentProperty = value; }
        public virtual string Content { get => ContentProperty.Value; set => ContentProperty.Value = value; }

        public override void Bind()
        {
            base.Bind();
            // The name string passed here must match the property name the framework reports for
            // it.
            _TitleProperty = new P<string>(this, "Title");
            _ContentProperty = new P<string>(this, "Content");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // These keys must match those in Write for a written model to read back into the same
            // fields.
            Title = stream.DeserializeString("Title");
            Content = stream.DeserializeString("Content");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Title", Title);
            stream.SerializeString("Content", Content);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The four false flags are identical for both properties.
            list.Add(new ViewModelPropertyInfo(_TitleProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ContentProperty, false, false, false, false));
        }
    }
}
