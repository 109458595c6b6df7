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
        private Signal<SendPlaceCommentCommand> _SendPlaceComment;
        private Signal<LikeBtnCommand> _LikeBtn;
        private Signal<PlaceIdChangeCommand> _PlaceIdChange;
        private Signal<CommandsCommand> _Commands;
        private Signal<PosBtnCommand> _PosBtn;

        public PlaceCommentsInfoViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<int> PlaceIdProperty { get => _PlaceIdProperty; set => _PlaceIdProperty = value; }
        public virtual int PlaceId { get => PlaceIdProperty.Value; set => PlaceIdProperty.Value = value; }
        public virtual P<string> CommentProperty { get => _CommentProperty; set => _CommentProperty = value; }
        public virtual string Comment { get => CommentProperty.Value; set => CommentProperty.Value = value; }
        public virtual Signal<SendPlaceCommentCommand> SendPlaceComment { get => _SendPlaceComment; set => _SendPlaceComment = value; }
        public virtual Signal<LikeBtnCommand> LikeBtn { get => _LikeBtn; set => _LikeBtn = value; }
        public virtual Signal<PlaceIdChangeCommand> PlaceIdChange { get => _PlaceIdChange; set => _PlaceIdChange = value; }
        public virtual Signal<CommandsCommand> Commands { get => _Commands; set => _Commands = value; }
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
        }

        public virtual void ExecuteSendPlaceComment()
        {
            SendPlaceComment.OnNext(new SendPlaceCommentCommand());
        }

        public virtual void ExecuteLikeBtn()
        {
            LikeBtn.OnNext(new LikeBtnCommand());
        }

        public virtual void ExecutePlaceIdChange()
        {
            PlaceIdChange.OnNext(new PlaceIdChangeCommand());
        }

        public virtual void ExecuteCommands()
        {
            Commands.OnNext(new CommandsCommand());
        }

        public virtual void ExecutePosBtn()
        {
            PosBtn.OnNext(new PosBtnCommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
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
            list.Add(new ViewModelCommandInfo("SendPlaceComment", SendPlaceComment) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("LikeBtn", LikeBtn) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("PlaceIdChange", PlaceIdChange) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("Commands", Commands) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("PosBtn", PosBtn) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_PlaceIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CommentProperty, false, false, false, false));
        }
    }
}
