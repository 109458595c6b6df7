/*
 * Holds the note wall's view-model state: a current page number, an add flag, a note text, and the
 * collection of note item view models. Bind creates the observable properties and the collection,
 * so the accessors dereference null until Bind has run. Read and Write move the three scalar
 * values by name through a serializer stream, and move the item collection only when the stream
 * serializes deeply. FillProperties lists all four entries for the framework.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class ScenicNoteViewModelBase : ViewModel
    {
        private P<int> _CurPageProperty;
        private P<bool> _IsAddProperty;
        private P<string> _NoteProperty;
        private ModelCollection<ScenicNoteItemViewModel> _ScenicNoteItems;

        public ScenicNoteViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<int> CurPageProperty { get => _CurPageProperty; set => _CurPageProperty = value; }
        /// <summary>
        /// Passes straight through to CurPageProperty.Value, which is null before Bind, so reading
        /// or writing it then throws a NullReferenceException.
        /// </summary>
        public virtual int CurPage { get => CurPageProperty.Value; set => CurPageProperty.Value = value; }
        public virtual P<bool> IsAddProperty { get => _IsAddProperty; set => _IsAddProperty = value; }
        public virtual bool IsAdd { get => IsAddProperty.Value; set => IsAddProperty.Value = value; }
        public virtual P<string> NoteProperty { get => _NoteProperty; set => _NoteProperty = value; }
        public virtual string Note { get => NoteProperty.Value; set => NoteProperty.Value = value; }
        public virtual ModelCollection<ScenicNoteItemViewModel> ScenicNoteItems { get => _ScenicNoteItems; set => _ScenicNoteItems = value; }

        public override void Bind()
        {
            base.Bind();
            _CurPageProperty = new P<int>(this, "CurPage");
            _IsAddProperty = new P<bool>(this, "IsAdd");
            _NoteProperty = new P<string>(this, "Note");
            _ScenicNoteItems = new ModelCollection<ScenicNoteItemViewModel>(this, "ScenicNoteItems");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // These keys match the names Write uses, so a stream produced by Write reads back into
            // the same properties.
            CurPage = stream.DeserializeInt("CurPage");
            IsAdd = stream.DeserializeBool("IsAdd");
            Note = stream.DeserializeString("Note");
            if (stream.DeepSerialize)
            {
                // The collection is cleared first, so a repeated deep Read replaces the items
                // instead of appending to them.
                ScenicNoteItems.Clear();
                ScenicNoteItems.AddRange(stream.DeserializeObjectArray<ScenicNoteItemViewModel>("ScenicNoteItems"));
            }
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("CurPage", CurPage);
            stream.SerializeBool("IsAdd", IsAdd);
            stream.SerializeString("Note", Note);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("ScenicNoteItems", ScenicNoteItems);
            }
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_CurPageProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsAddProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NoteProperty, false, false, false, false));
            // The collection is the only entry whose first two flags are true; the three scalar
            // entries pass false for every flag.
            list.Add(new ViewModelPropertyInfo(_ScenicNoteItems, true, true, false, false));
        }
    }
}
