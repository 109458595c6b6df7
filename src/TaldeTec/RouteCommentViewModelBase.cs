/*
 * Holds the bindable state for commenting on a route: route and user ids, a user name, the comment
 * text, a start index, an IsFreshing flag and a collection of CommentItemViewModel entries. It
 * also exposes two argument-free commands, AddNewComments and AddComment. Bind creates every P<T>
 * wrapper, the Comments collection and both signals, and the plain properties, Read, Write and the
 * Execute methods all go through them, so Bind must come first. Read and Write carry the six
 * scalar values on every call, and they carry the Comments collection only when the stream's
 * DeepSerialize is set. FillCommands and FillProperties describe the two signals and seven members
 * to the uFrame base.
 */
namespace TaldeTec {
    using UnityEngine;
    using TaldeTec;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Services;
    
    
    public partial class RouteCommentViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        private uFrame.MVVM.ViewModels.P<int> _RouteIdProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _UserIdProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _UserNameProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _CommentProperty;
        
        /// <summary>
        /// Wrapper for StartIndex; within this class, nothing changes it except the StartIndex
        /// setter and Read.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _StartIndexProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsFreshingProperty;
        
        /// <summary>
        /// Backing field for the comment list. Unlike the scalars it is a ModelCollection, so Read
        /// and Write handle it only in deep serialization.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<CommentItemViewModel> _Comments;
        
        private uFrame.MVVM.ViewModels.Signal<AddNewCommentsCommand> _AddNewComments;
        
        private uFrame.MVVM.ViewModels.Signal<AddCommentCommand> _AddComment;
        
        public RouteCommentViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> RouteIdProperty {
            get {
                return _RouteIdProperty;
            }
            set {
                _RouteIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> UserIdProperty {
            get {
                return _UserIdProperty;
            }
            set {
                _UserIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> UserNameProperty {
            get {
                return _UserNameProperty;
            }
            set {
                _UserNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> CommentProperty {
            get {
                return _CommentProperty;
            }
            set {
                _CommentProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> StartIndexProperty {
            get {
                return _StartIndexProperty;
            }
            set {
                _StartIndexProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsFreshingProperty {
            get {
                return _IsFreshingProperty;
            }
            set {
                _IsFreshingProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes RouteIdProperty.Value. Like every value property here, it throws
        /// NullReferenceException before Bind, because the wrapper is still null.
        /// </summary>
        public virtual int RouteId {
            get {
                return RouteIdProperty.Value;
            }
            set {
                RouteIdProperty.Value = value;
            }
        }
        
        public virtual int UserId {
            get {
                return UserIdProperty.Value;
            }
            set {
                UserIdProperty.Value = value;
            }
        }
        
        public virtual string UserName {
            get {
                return UserNameProperty.Value;
            }
            set {
                UserNameProperty.Value = value;
            }
        }
        
        public virtual string Comment {
            get {
                return CommentProperty.Value;
            }
            set {
                CommentProperty.Value = value;
            }
        }
        
        public virtual int StartIndex {
            get {
                return StartIndexProperty.Value;
            }
            set {
                StartIndexProperty.Value = value;
            }
        }
        
        public virtual bool IsFreshing {
            get {
                return IsFreshingProperty.Value;
            }
            set {
                IsFreshingProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The setter replaces the whole collection object. FillProperties reads _Comments and Read
        /// uses Comments; both refer to the same field, so both see the new instance.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.ModelCollection<CommentItemViewModel> Comments {
            get {
                return _Comments;
            }
            set {
                _Comments = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<AddNewCommentsCommand> AddNewComments {
            get {
                return _AddNewComments;
            }
            set {
                _AddNewComments = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<AddCommentCommand> AddComment {
            get {
                return _AddComment;
            }
            set {
                _AddComment = value;
            }
        }
        
        /// <summary>
        /// Runs base.Bind before creating its own members. The signals are set through their
        /// virtual properties, while the wrappers and the collection go straight into their fields,
        /// each named with the key Read and Write use, such as "StartIndex".
        /// </summary>
        public override void Bind() {
            base.Bind();
            AddNewComments = new uFrame.MVVM.ViewModels.Signal<AddNewCommentsCommand>(this);
            AddComment = new uFrame.MVVM.ViewModels.Signal<AddCommentCommand>(this);
            _RouteIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "RouteId");
            _UserIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "UserId");
            _UserNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "UserName");
            _CommentProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Comment");
            _StartIndexProperty = new uFrame.MVVM.ViewModels.P<int>(this, "StartIndex");
            _IsFreshingProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsFreshing");
            _Comments = new uFrame.MVVM.ViewModels.ModelCollection<CommentItemViewModel>(this, "Comments");
        }
        
        /// <summary>
        /// Sends a new AddNewCommentsCommand on the signal; the command is built with no arguments,
        /// matching the typeof(void) parameter listed in FillCommands.
        /// </summary>
        public virtual void ExecuteAddNewComments() {
            AddNewComments.OnNext(new AddNewCommentsCommand());
        }
        
        /// <summary>
        /// Same pattern for AddComment: an empty AddCommentCommand is published, and the Comment
        /// text stays on this view model rather than being passed into the command.
        /// </summary>
        public virtual void ExecuteAddComment() {
            AddComment.OnNext(new AddCommentCommand());
        }
        
        /// <summary>
        /// Restores the scalars in the order Write stores them. With DeepSerialize set, Comments is
        /// cleared before the deserialized items are added, so a second Read replaces the list
        /// rather than appending to it; without the flag, the current list is left as is.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            RouteId = stream.DeserializeInt("RouteId");
            UserId = stream.DeserializeInt("UserId");
            UserName = stream.DeserializeString("UserName");
            Comment = stream.DeserializeString("Comment");
            StartIndex = stream.DeserializeInt("StartIndex");
            IsFreshing = stream.DeserializeBool("IsFreshing");
            if (stream.DeepSerialize) {
                this.Comments.Clear();
                Comments.AddRange(stream.DeserializeObjectArray<CommentItemViewModel>("Comments"));
            }
        }
        
        /// <summary>
        /// Writes the same keys Read consumes. The Comments array is written only under
        /// DeepSerialize, so if the reader has the flag set and the writer did not, Read's deep
        /// branch asks for a key that was never written.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("RouteId", RouteId);
            stream.SerializeInt("UserId", UserId);
            stream.SerializeString("UserName", UserName);
            stream.SerializeString("Comment", Comment);
            stream.SerializeInt("StartIndex", StartIndex);
            stream.SerializeBool("IsFreshing", IsFreshing);
            if (stream.DeepSerialize) {
                stream.SerializeArray("Comments", Comments);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("AddNewComments", AddNewComments) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("AddComment", AddComment) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_RouteIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_UserIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_UserNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_CommentProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_StartIndexProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsFreshingProperty, false, false, false, false));
            // The collection is listed with its first two flags true, unlike the six scalar
            // wrappers before it.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_Comments, true, true, false, false));
        }
    }
}
