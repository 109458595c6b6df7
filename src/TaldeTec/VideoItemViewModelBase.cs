/*
 * Describes one video entry through three strings: Url, PlaceName and Detail. Bind creates them as
 * observable properties. Write saves them and Read restores them under keys equal to the property
 * names, and FillProperties lists them for the framework. VideosElementViewModelBase keeps these
 * entries in its VideoItems collection.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class VideoItemViewModelBase : ViewModel
    {
        private P<string> _UrlProperty;
        private P<string> _PlaceNameProperty;
        private P<string> _DetailProperty;

        public VideoItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<string> UrlProperty { get => _UrlProperty; set => _UrlProperty = value; }
        /// <summary>
        /// Each of the three string accessors goes through its property object, so all of them
        /// throw NullReferenceException until Bind has run.
        /// </summary>
        public virtual string Url { get => UrlProperty.Value; set => UrlProperty.Value = value; }
        public virtual P<string> PlaceNameProperty { get => _PlaceNameProperty; set => _PlaceNameProperty = value; }
        public virtual string PlaceName { get => PlaceNameProperty.Value; set => PlaceNameProperty.Value = value; }
        public virtual P<string> DetailProperty { get => _DetailProperty; set => _DetailProperty = value; }
        public virtual string Detail { get => DetailProperty.Value; set => DetailProperty.Value = value; }

        public override void Bind()
        {
            base.Bind();
            _UrlProperty = new P<string>(this, "Url");
            _PlaceNameProperty = new P<string>(this, "PlaceName");
            _DetailProperty = new P<string>(this, "Detail");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // These keys must stay equal to the ones Write uses for the same fields.
            Url = stream.DeserializeString("Url");
            PlaceName = stream.DeserializeString("PlaceName");
            Detail = stream.DeserializeString("Detail");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Url", Url);
            stream.SerializeString("PlaceName", PlaceName);
            stream.SerializeString("Detail", Detail);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Each entry passes the backing field, which stays null until Bind or the matching
            // setter assigns it.
            list.Add(new ViewModelPropertyInfo(_UrlProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlaceNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DetailProperty, false, false, false, false));
        }
    }
}
