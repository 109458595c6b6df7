/*
 * View model for one comment entry, holding the user name, the content and a time, all as strings.
 * The plain accessors read through P wrappers that Bind creates, so they throw while those
 * wrappers are unassigned. Read and Write persist all three values under matching keys. The class
 * has no commands.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class PlaceCommentsItemViewModelBase : ViewModel
    {
        private P<string> _UserNameProperty;
        private P<string> _ContentProperty;
        /// <summary>
        /// The time is kept as text, so any formatting happens before the value is set, not here.
        /// </summary>
        private P<string> _DataTimeProperty;

        public PlaceCommentsItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<string> UserNameProperty { get => _UserNameProperty; set => _UserNameProperty = value; }
        public virtual string UserName { get => UserNameProperty.Value; set => UserNameProperty.Value = value; }
        public virtual P<string> ContentProperty { get => _ContentProperty; set => _ContentProperty = value; }
        public virtual string Content { get => ContentProperty.Value; set => ContentProperty.Value = value; }
        public virtual P<string> DataTimeProperty { get => _DataTimeProperty; set => _DataTimeProperty = value; }
        public virtual string DataTime { get => DataTimeProperty.Value; set => DataTimeProperty.Value = value; }

        public override void Bind()
        {
            base.Bind();
            // Each wrapper is created under its property's name, for example "Content" for
            // Content.
            _UserNameProperty = new P<string>(this, "UserName");
            _ContentProperty = new P<string>(this, "Content");
            _DataTimeProperty = new P<string>(this, "DataTime");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Each key matches the one Write uses, since values are looked up by name.
            UserName = stream.DeserializeString("UserName");
            Content = stream.DeserializeString("Content");
            DataTime = stream.DeserializeString("DataTime");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Write order matches Read: user name, content, then time.
            stream.SerializeString("UserName", UserName);
            stream.SerializeString("Content", Content);
            stream.SerializeString("DataTime", DataTime);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // All three values register with false flags, as plain scalar values.
            list.Add(new ViewModelPropertyInfo(_UserNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ContentProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DataTimeProperty, false, false, false, false));
        }
    }
}
