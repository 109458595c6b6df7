/*
 * Backs a RouteCommentViewModel with a Unity view: hidden serialized fields seed RouteId, UserId,
 * UserName, Comment, StartIndex and IsFreshing when the view model is initialized. Bind then
 * attaches four bindings, each gated by its own _Bind toggle. IsFreshing changes reach the empty
 * IsFreshingChanged hook. The Comments collection is mirrored as child views created by
 * CommentsCreateView under _CommentsParent. Comment is two-way bound to an InputField, and a
 * target GameObject fires AddComment. AddNewComments has no binding in Bind and is reached only
 * through its two Execute overloads, which, like the AddComment overloads, stamp the view model as
 * Sender before publishing.
 */
namespace TaldeTec {
    
    
    /// <summary>
    /// 
    ///             プロパティを定義
    ///         
    /// </summary>
    public class RoutCommentViewBase : uFrame.MVVM.Views.ViewBase {
        
        /// <summary>
        /// Inspector starting values; InitializeViewModel copies all six into the view model once,
        /// and later model changes are not written back here.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public int _RouteId;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public int _UserId;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public string _UserName;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public string _Comment;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public int _StartIndex;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public bool _IsFreshing;
        
        /// <summary>
        /// When false, Bind skips the IsFreshing binding, so IsFreshingChanged is not called
        /// through this class.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("IsFreshing")]
        [UnityEngine.HideInInspector()]
        public bool _BindIsFreshing = true;
        
        /// <summary>
        /// Last argument of BindProperty for IsFreshing; FormerlySerializedAs keeps data saved
        /// under the older lower-case name.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("IsFreshing")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsFreshingonlyWhenChanged")]
        protected bool _IsFreshingOnlyWhenChanged;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("Comments")]
        [UnityEngine.HideInInspector()]
        public bool _BindComments = true;
        
        /// <summary>
        /// Transform passed to BindToViewCollection as the parent under which views for Comments
        /// entries are placed.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("Comments")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Commentsparent")]
        protected UnityEngine.Transform _CommentsParent;
        
        /// <summary>
        /// Passed to BindToViewCollection alongside the parent; it is only read inside that binding
        /// call.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("Comments")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CommentsviewFirst")]
        protected bool _CommentsViewFirst;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("Comment")]
        [UnityEngine.HideInInspector()]
        public bool _BindComment = true;
        
        /// <summary>
        /// InputField linked by BindInputFieldToProperty to CommentProperty; only read when
        /// _BindComment is true.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("Comment")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Commentinput")]
        protected UnityEngine.UI.InputField _CommentInput;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("AddComment")]
        [UnityEngine.HideInInspector()]
        public bool _BindAddComment = true;
        
        /// <summary>
        /// GameObject handed to BindGameObjectToCommand so it triggers the AddComment command.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("AddComment")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_AddCommenttarget")]
        protected UnityEngine.GameObject _AddCommentTarget;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(RouteCommentViewModel);
            }
        }
        
        /// <summary>
        /// Typed view of ViewModelObject; the cast throws InvalidCastException for another view
        /// model type and yields null when ViewModelObject is null.
        /// </summary>
        public RouteCommentViewModel RouteComment {
            get {
                return ((RouteCommentViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Base initialization runs first, then each field is copied, e.g. _StartIndex 20 and
        /// _IsFreshing false give StartIndex 20 and IsFreshing false on the model.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
            RouteCommentViewModel viewModel = ((RouteCommentViewModel)(model));
            viewModel.RouteId = this._RouteId;
            viewModel.UserId = this._UserId;
            viewModel.UserName = this._UserName;
            viewModel.Comment = this._Comment;
            viewModel.StartIndex = this._StartIndex;
            viewModel.IsFreshing = this._IsFreshing;
        }
        
        /// <summary>
        /// base.Bind runs first, and every block goes through RouteComment, so the bound model must
        /// be a RouteCommentViewModel; bindings are added in this fixed order, and turning a toggle
        /// off leaves that member unbound.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if ((this._BindIsFreshing == true)) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<bool>(this, this.RouteComment.IsFreshingProperty, this.IsFreshingChanged, this._IsFreshingOnlyWhenChanged);
            }
            if ((this._BindComments == true)) {
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<CommentItemViewModel>(this, this.RouteComment.Comments, this.CommentsCreateView, this.CommentsAdded, this.CommentsRemoved, this._CommentsParent, this._CommentsViewFirst);
            }
            if ((this._BindComment == true)) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindInputFieldToProperty(this, this._CommentInput, this.RouteComment.CommentProperty);
            }
            if ((this._BindAddComment == true)) {
                uFrame.MVVM.Bindings.MyUguiExtensions.BindGameObjectToCommand<AddCommentCommand>(this, this._AddCommentTarget, this.RouteComment.AddComment);
            }
        }
        
        public virtual void IsFreshingChanged(bool arg1) {
        }
        
        /// <summary>
        /// Factory handed to BindToViewCollection for each CommentItemViewModel in Comments; the
        /// default delegates to InstantiateView, and overrides can return a different view.
        /// </summary>
        public virtual uFrame.MVVM.Views.ViewBase CommentsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            return InstantiateView(viewModel);
        }
        
        /// <summary>
        /// Empty hooks called by the collection binding with the view of an added or removed
        /// comment, for subclasses to position or clean up.
        /// </summary>
        public virtual void CommentsAdded(uFrame.MVVM.Views.ViewBase view) {
        }
        
        public virtual void CommentsRemoved(uFrame.MVVM.Views.ViewBase view) {
        }
        
        /// <summary>
        /// No binding in Bind fires this command, so callers must invoke it directly; it builds a
        /// new command, sets Sender to the current view model and publishes it with OnNext.
        /// </summary>
        public virtual void ExecuteAddNewComments() {
            AddNewCommentsCommand command = new AddNewCommentsCommand();
            command.Sender = this.RouteComment;
            this.RouteComment.AddNewComments.OnNext(command);
        }
        
        /// <summary>
        /// Same pattern as the AddComment binding target: a new command, Sender set to the current
        /// view model, then published on AddComment.
        /// </summary>
        public virtual void ExecuteAddComment() {
            AddCommentCommand command = new AddCommentCommand();
            command.Sender = this.RouteComment;
            this.RouteComment.AddComment.OnNext(command);
        }
        
        /// <summary>
        /// Reuses the caller's command, replacing any Sender it already had with the current view
        /// model before publishing.
        /// </summary>
        public virtual void ExecuteAddNewComments(AddNewCommentsCommand command) {
            command.Sender = this.RouteComment;
            this.RouteComment.AddNewComments.OnNext(command);
        }
        
        /// <summary>
        /// As above, but on the AddComment stream, so handlers always see this view's model as
        /// Sender.
        /// </summary>
        public virtual void ExecuteAddComment(AddCommentCommand command) {
            command.Sender = this.RouteComment;
            this.RouteComment.AddComment.OnNext(command);
        }
    }
}
