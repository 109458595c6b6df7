/*
 * Holds one collection of ticket item view models for the scenic spot ticket view. Bind creates
 * the collection, so TicketItems is null until Bind runs. Read and Write carry the collection only
 * when the stream serializes deeply; shallow reads and writes leave it untouched. FillProperties
 * reports it with the same flags that the note view model uses for its collection.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class ScenicSpotTicketViewModelBase : ViewModel
    {
        private ModelCollection<TicketItemViewModel> _TicketItems;

        public ScenicSpotTicketViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual ModelCollection<TicketItemViewModel> TicketItems { get => _TicketItems; set => _TicketItems = value; }

        public override void Bind()
        {
            base.Bind();
            _TicketItems = new ModelCollection<TicketItemViewModel>(this, "TicketItems");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            if (stream.DeepSerialize)
            {
                // The collection is cleared first, so a repeated deep Read replaces the tickets
                // rather than appending to them.
                TicketItems.Clear();
                TicketItems.AddRange(stream.DeserializeObjectArray<TicketItemViewModel>("TicketItems"));
            }
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("TicketItems", TicketItems);
            }
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_TicketItems, true, true, false, false));
        }
    }
}
