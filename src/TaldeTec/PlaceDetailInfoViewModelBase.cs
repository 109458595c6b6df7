/*
 * View model for a place's detail screen, holding a place id, a comment string and two command
 * signals, PlaceIdChange and BackBtn. Bind creates both signals and both property wrappers. The
 * plain accessors read through those wrappers, so they throw while the wrappers are unassigned.
 * Read and Write persist the id and comment under matching keys.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class PlaceDetailInfoViewModelBase : ViewModel
    {
        private P<int> _PlaceIdProperty;
        private P<string> _CommentProperty;
        private Signal<PlaceIdChangeCommand> _PlaceIdChange;
        private Signal<BackBtnCommand> _BackBtn;

        public PlaceDetailInfoViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<int> PlaceIdProperty { get => _PlaceIdProperty; set => _PlaceIdProperty = value; }
        /// <summary>
        /// Setting PlaceId goes through the wrapper, and a bound view follows that wrapper with its
        /// PlaceIdChanged callback.
        /// </summary>
        public virtual int PlaceId { get => PlaceIdProperty.Value; set => PlaceIdProperty.Value = value; }
        public virtual P<string> CommentProperty { get => _CommentProperty; set => _CommentProperty = value; }
        public virtual string Comment { get => CommentProperty.Value; set => CommentProperty.Value = value; }
        public virtual Signal<PlaceIdChangeCommand> PlaceIdChange { get => _PlaceIdChange; set => _PlaceIdChange = value; }
        public virtual Signal<BackBtnCommand> BackBtn { get => _BackBtn; set => _BackBtn = value; }

        public override void Bind()
        {
            base.Bind();
            PlaceIdChange = new Signal<PlaceIdChangeCommand>(this);
            // BackBtn is a bare signal with no backing value.
            BackBtn = new Signal<BackBtnCommand>(this);
            _PlaceIdProperty = new P<int>(this, "PlaceId");
            _CommentProperty = new P<string>(this, "Comment");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Keys match the ones Write uses, since each value is found by name.
            PlaceId = stream.DeserializeInt("PlaceId");
            Comment = stream.DeserializeString("Comment");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("PlaceId", PlaceId);
            stream.SerializeString("Comment", Comment);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Neither command takes an argument, hence ParameterType void.
            list.Add(new ViewModelCommandInfo("PlaceIdChange", PlaceIdChange) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("BackBtn", BackBtn) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Both properties register with all four flags false, as plain scalar values.
            list.Add(new ViewModelPropertyInfo(_PlaceIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CommentProperty, false, false, false, false));
        }
    }
}
