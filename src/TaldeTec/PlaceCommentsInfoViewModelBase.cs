/*
 * View model for a place's comment screen. It holds the place id, a draft comment, the like state
 * and like count, a collection of comment item view models, and five command signals. With no
 * wrapper assigned, a plain accessor throws, and Bind creates every signal, property and the
 * collection. Read and Write persist the four scalar values under fixed keys but not the comments
 * collection. FillCommands and FillProperties report everything to the framework by name.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class PlaceCommentsInfoViewModelBase : ViewModel
    {
        private P<int> _PlaceIdProperty;
        private P<string> _CommentProperty;
        private P<bool> _IsLikeProperty;
        /// <summary>
        /// Held as a string rather than a number, so it is shown and serialized as text.
        /// </summary>
        private P<string> _LikeCountProperty;
        /// <summary>
        /// Child PlaceCommentsItemViewModel instances; Read and Write do not cover them.
        /// </summary>
        private ModelCollection<PlaceCommentsItemViewModel> _Comments;
        private Signal<SendPlaceCommentCommand> _SendPlaceComment;
        private Signal<LikeBtnCommand> _LikeBtn;
        private Signal<PlaceIdChangeCommand> _PlaceIdChange;
        private Signal<CommandsCommand> _Commands;
        private Signal<PosBtnCommand> _PosBtn;

        public PlaceCommentsInfoViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<int> PlaceIdProperty { get => _PlaceIdProperty; set => _PlaceIdProperty = value; }
        /// <summary>
        /// Throws NullReferenceException while PlaceIdProperty is unassigned, as does each wrapped
        /// property here.
        /// </summary>
        public virtual int PlaceId { get => PlaceIdProperty.Value; set => PlaceIdProperty.Value = value; }
        public virtual P<string> CommentProperty { get => _CommentProperty; set => _CommentProperty = value; }
        public virtual string Comment { get => CommentProperty.Value; set => CommentProperty.Value = value; }
        public virtual P<bool> IsLikeProperty { get => _IsLikeProperty; set => _IsLikeProperty = value; }
        /// <summary>
        /// IsLike and LikeCount are separate values, and nothing in this class keeps the count in
        /// step when IsLike changes.
        /// </summary>
        public virtual bool IsLike { get => IsLikeProperty.Value; set => IsLikeProperty.Value = value; }
        public virtual P<string> LikeCountProperty { get => _LikeCountProperty; set => _LikeCountProperty = value; }
        public virtual string LikeCount { get => LikeCountProperty.Value; set => LikeCountProperty.Value = value; }
        public virtual ModelCollection<PlaceCommentsItemViewModel> Comments { get => _Comments; set => _Comments = value; }
        public virtual Signal<SendPlaceCommentCommand> SendPlaceComment { get => _SendPlaceComment; set => _SendPlaceComment = value; }
        public virtual Signal<LikeBtnCommand> LikeBtn { get => _LikeBtn; set => _LikeBtn = value; }
        public virtual Signal<PlaceIdChangeCommand> PlaceIdChange { get => _PlaceIdChange; set => _PlaceIdChange = value; }
        public virtual Signal<CommandsCommand> Commands { get => _Commands; set => _Commands = value; }
        /// <summary>
        /// Each signal carries no behaviour of its own here; the handler assigned to it decides
        /// what happens.
        /// </summary>
        public virtual Signal<PosBtnCommand> PosBtn { get => _PosBtn; set => _PosBtn = value; }

        public override void Bind()
        {
            base.Bind();
            SendPlaceComment = new Signal<SendPlaceCommentCommand>(this);
            LikeBtn = new Signal<LikeBtnCommand>(this);
            PlaceIdChange = new Signal<PlaceIdChangeCommand>(this);
            Commands = new Signal<CommandsCommand>(this);
            PosBtn = new Signal<PosBtnCommand>(this);
            _PlaceIdProperty = new P<int>(this, "PlaceId");
            _CommentProperty = new P<string>(this, "Comment");
            _IsLikeProperty = new P<bool>(this, "IsLike");
            _LikeCountProperty = new P<string>(this, "LikeCount");
            _Comments = new ModelCollection<PlaceCommentsItemViewModel>(this, "Comments");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Keys match the ones Write uses exactly, since each value is looked up by name.
            PlaceId = stream.DeserializeInt("PlaceId");
            Comment = stream.DeserializeString("Comment");
            IsLike = stream.DeserializeBool("IsLike");
            LikeCount = stream.DeserializeString("LikeCount");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // PlaceId goes out first, then Comment, IsLike and LikeCount, matching the order Read
            // uses.
            stream.SerializeInt("PlaceId", PlaceId);
            stream.SerializeString("Comment", Comment);
            stream.SerializeBool("IsLike", IsLike);
            stream.SerializeString("LikeCount", LikeCount);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // None of the five commands takes an argument, so each ParameterType is void; the view
            // base identifies the view model through the command's Sender.
            list.Add(new ViewModelCommandInfo("SendPlaceComment", SendPlaceComment) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("LikeBtn", LikeBtn) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("PlaceIdChange", PlaceIdChange) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("Commands", Commands) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("PosBtn", PosBtn) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Scalar values pass false for all four flags.
            list.Add(new ViewModelPropertyInfo(_PlaceIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CommentProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsLikeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LikeCountProperty, false, false, false, false));
            // Only the collection passes true for the first two flags, which sets it apart from
            // the scalar values above.
            list.Add(new ViewModelPropertyInfo(_Comments, true, true, false, false));
        }
    }
}
