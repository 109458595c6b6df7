/*
 * Keeps a list of VideoItemViewModel entries in the observable VideoItems collection, which Bind
 * creates. The collection is saved and restored only when the stream asks for deep serialization,
 * and FillProperties lists it for the framework.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class VideosElementViewModelBase : ViewModel
    {
        private ModelCollection<VideoItemViewModel> _VideoItems;

        public VideosElementViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual ModelCollection<VideoItemViewModel> VideoItems { get => _VideoItems; set => _VideoItems = value; }

        public override void Bind()
        {
            base.Bind();
            _VideoItems = new ModelCollection<VideoItemViewModel>(this, "VideoItems");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // On a shallow stream, Read leaves the current items as they are; only a deep stream
            // replaces them.
            if (stream.DeepSerialize)
            {
                // Clearing first keeps a second Read from appending copies of the saved items.
                VideoItems.Clear();
                VideoItems.AddRange(stream.DeserializeObjectArray<VideoItemViewModel>("VideoItems"));
            }
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("VideoItems", VideoItems);
            }
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Unlike the string entries in VideoItemViewModelBase, this entry sets the first two
            // flags to true.
            list.Add(new ViewModelPropertyInfo(_VideoItems, true, true, false, false));
        }
    }
}
