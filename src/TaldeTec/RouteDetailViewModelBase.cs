/*
 * Holds the bindable state of a route detail screen. This covers the route's name, id, intro
 * texts, icon and recommend time; love and login flags, with a love count kept as a string; a
 * pending comment with its name and item index; and two collections, RecommendPlace of
 * RecommendPlaceViewModel items and Comments of CommentItemViewModel items. Seven argument-free
 * signals, from Refresh to AddCommentToPool, carry user actions out. Bind creates all wrappers,
 * collections and signals, and everything else dereferences them, so Bind must run before any
 * property, Execute method, Read or Write. Read and Write exchange eleven scalars by key, skip the
 * icon, and move both collections only under DeepSerialize.
 */
namespace TaldeTec {
    
    
    public partial class RouteDetailViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Pending comment text. It has its own wrapper, separate from the Comments collection, and
        /// the Execute methods construct SendCommand and AddCommentToPoolCommand with no arguments,
        /// so it is not passed into them.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _CommentProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsLoveProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _CommentNameProperty;
        
        /// <summary>
        /// A plain int with no link to the Comments collection in this class; nothing here keeps it
        /// within that collection's range.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _CommentItemIndexProperty;
        
        /// <summary>
        /// The love count is a string, not an int, so Read and Write use the string serializers for
        /// it, and any arithmetic on it must parse it first.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _LoveCntProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsLoginProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _PathNameProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _IntroProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _IntroShowProperty;
        
        /// <summary>
        /// Icon texture wrapper. It is bound and listed in FillProperties, but Write never stores
        /// it and Read never restores it, so a deserialized instance keeps whatever texture it
        /// already had.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _IconProperty;
        
        /// <summary>
        /// RecommendTime is a string whose format is whatever the setter or Read supplied; nothing
        /// here parses or checks it as a date.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _RecommendTimeProperty;

        /// <summary>
        /// Integer route id, serialized under the key "PathId"; RouteCommentViewModelBase keeps its
        /// own RouteId rather than sharing this value.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _PathIdProperty;

        /// <summary>
        /// Places recommended along the route, each a RecommendPlaceViewModel from this same
        /// namespace; this collection is serialized only under DeepSerialize.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<RecommendPlaceViewModel> _RecommendPlace;
        
        private uFrame.MVVM.ViewModels.ModelCollection<CommentItemViewModel> _Comments;

        /// <summary>
        /// Signal fields stay null until Bind. The public setters allow a signal to be replaced
        /// later, and FillCommands reads the properties, so it lists whichever instance is current
        /// at that call.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<RefreshCommand> _Refresh;
        
        private uFrame.MVVM.ViewModels.Signal<ReadAllIntroCommand> _ReadAllIntro;
        
        private uFrame.MVVM.ViewModels.Signal<ShareCommand> _Share;
        
        private uFrame.MVVM.ViewModels.Signal<ChooseRouteCommand> _ChooseRoute;
        
        private uFrame.MVVM.ViewModels.Signal<SetLoveCommand> _SetLove;
        
        private uFrame.MVVM.ViewModels.Signal<SendCommand> _Send;
        
        private uFrame.MVVM.ViewModels.Signal<AddCommentToPoolCommand> _AddCommentToPool;
        
        public RouteDetailViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> CommentProperty {
            get {
                return _CommentProperty;
            }
            set {
                _CommentProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsLoveProperty {
            get {
                return _IsLoveProperty;
            }
            set {
                _IsLoveProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> CommentNameProperty {
            get {
                return _CommentNameProperty;
            }
            set {
                _CommentNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> CommentItemIndexProperty {
            get {
                return _CommentItemIndexProperty;
            }
            set {
                _CommentItemIndexProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> LoveCntProperty {
            get {
                return _LoveCntProperty;
            }
            set {
                _LoveCntProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsLoginProperty {
            get {
                return _IsLoginProperty;
            }
            set {
                _IsLoginProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> PathNameProperty {
            get {
                return _PathNameProperty;
            }
            set {
                _PathNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> IntroProperty {
            get {
                return _IntroProperty;
            }
            set {
                _IntroProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> IntroShowProperty {
            get {
                return _IntroShowProperty;
            }
            set {
                _IntroShowProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> IconProperty {
            get {
                return _IconProperty;
            }
            set {
                _IconProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> RecommendTimeProperty {
            get {
                return _RecommendTimeProperty;
            }
            set {
                _RecommendTimeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> PathIdProperty {
            get {
                return _PathIdProperty;
            }
            set {
                _PathIdProperty = value;
            }
        }
        
        /// <summary>
        /// Value accessor over CommentProperty; it and the other value properties below throw
        /// NullReferenceException if used before Bind.
        /// </summary>
        public virtual string Comment {
            get {
                return CommentProperty.Value;
            }
            set {
                CommentProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Boolean love flag serialized as "IsLove"; it and LoveCnt are separate wrappers, so
        /// changing one never updates the other.
        /// </summary>
        public virtual bool IsLove {
            get {
                return IsLoveProperty.Value;
            }
            set {
                IsLoveProperty.Value = value;
            }
        }
        
        public virtual string CommentName {
            get {
                return CommentNameProperty.Value;
            }
            set {
                CommentNameProperty.Value = value;
            }
        }
        
        public virtual int CommentItemIndex {
            get {
                return CommentItemIndexProperty.Value;
            }
            set {
                CommentItemIndexProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Holds the count as text, so assigning LoveCnt = "12" works directly, while an integer
        /// value needs converting first.
        /// </summary>
        public virtual string LoveCnt {
            get {
                return LoveCntProperty.Value;
            }
            set {
                LoveCntProperty.Value = value;
            }
        }
        
        public virtual bool IsLogin {
            get {
                return IsLoginProperty.Value;
            }
            set {
                IsLoginProperty.Value = value;
            }
        }
        
        public virtual string PathName {
            get {
                return PathNameProperty.Value;
            }
            set {
                PathNameProperty.Value = value;
            }
        }
        
        public virtual string Intro {
            get {
                return IntroProperty.Value;
            }
            set {
                IntroProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Kept separate from Intro: both are independent string wrappers, and nothing in this
        /// class derives one from the other.
        /// </summary>
        public virtual string IntroShow {
            get {
                return IntroShowProperty.Value;
            }
            set {
                IntroShowProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Texture2D Icon {
            get {
                return IconProperty.Value;
            }
            set {
                IconProperty.Value = value;
            }
        }
        
        public virtual string RecommendTime {
            get {
                return RecommendTimeProperty.Value;
            }
            set {
                RecommendTimeProperty.Value = value;
            }
        }
        
        public virtual int PathId {
            get {
                return PathIdProperty.Value;
            }
            set {
                PathIdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The setter swaps the whole collection object. FillProperties reads _RecommendPlace while
        /// Read and Write use RecommendPlace, so all three see the replacement.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.ModelCollection<RecommendPlaceViewModel> RecommendPlace {
            get {
                return _RecommendPlace;
            }
            set {
                _RecommendPlace = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.ModelCollection<CommentItemViewModel> Comments {
            get {
                return _Comments;
            }
            set {
                _Comments = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<RefreshCommand> Refresh {
            get {
                return _Refresh;
            }
            set {
                _Refresh = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<ReadAllIntroCommand> ReadAllIntro {
            get {
                return _ReadAllIntro;
            }
            set {
                _ReadAllIntro = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<ShareCommand> Share {
            get {
                return _Share;
            }
            set {
                _Share = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<ChooseRouteCommand> ChooseRoute {
            get {
                return _ChooseRoute;
            }
            set {
                _ChooseRoute = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<SetLoveCommand> SetLove {
            get {
                return _SetLove;
            }
            set {
                _SetLove = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<SendCommand> Send {
            get {
                return _Send;
            }
            set {
                _Send = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<AddCommentToPoolCommand> AddCommentToPool {
            get {
                return _AddCommentToPool;
            }
            set {
                _AddCommentToPool = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, creates the seven signals through their virtual setters, and then
        /// stores the twelve wrappers and two collections straight into their fields. Each name
        /// passed in, such as "PathId", matches the key Read and Write use for that value; the name
        /// "Icon" is used only for binding, since Icon is never serialized.
        /// </summary>
        public override void Bind() {
            base.Bind();
            Refresh = new uFrame.MVVM.ViewModels.Signal<RefreshCommand>(this);
            ReadAllIntro = new uFrame.MVVM.ViewModels.Signal<ReadAllIntroCommand>(this);
            Share = new uFrame.MVVM.ViewModels.Signal<ShareCommand>(this);
            ChooseRoute = new uFrame.MVVM.ViewModels.Signal<ChooseRouteCommand>(this);
            SetLove = new uFrame.MVVM.ViewModels.Signal<SetLoveCommand>(this);
            Send = new uFrame.MVVM.ViewModels.Signal<SendCommand>(this);
            AddCommentToPool = new uFrame.MVVM.ViewModels.Signal<AddCommentToPoolCommand>(this);
            _CommentProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Comment");
            _IsLoveProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsLove");
            _CommentNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "CommentName");
            _CommentItemIndexProperty = new uFrame.MVVM.ViewModels.P<int>(this, "CommentItemIndex");
            _LoveCntProperty = new uFrame.MVVM.ViewModels.P<string>(this, "LoveCnt");
            _IsLoginProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsLogin");
            _PathNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "PathName");
            _IntroProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Intro");
            _IntroShowProperty = new uFrame.MVVM.ViewModels.P<string>(this, "IntroShow");
            _IconProperty = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "Icon");
            _RecommendTimeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "RecommendTime");
            _PathIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "PathId");
            _RecommendPlace = new uFrame.MVVM.ViewModels.ModelCollection<RecommendPlaceViewModel>(this, "RecommendPlace");
            _Comments = new uFrame.MVVM.ViewModels.ModelCollection<CommentItemViewModel>(this, "Comments");
        }
        
        /// <summary>
        /// Publishes an empty RefreshCommand; like the other six Execute methods, it throws
        /// NullReferenceException if Bind has not yet created the signal.
        /// </summary>
        public virtual void ExecuteRefresh() {
            Refresh.OnNext(new RefreshCommand());
        }
        
        public virtual void ExecuteReadAllIntro() {
            ReadAllIntro.OnNext(new ReadAllIntroCommand());
        }
        
        public virtual void ExecuteShare() {
            Share.OnNext(new ShareCommand());
        }
        
        public virtual void ExecuteChooseRoute() {
            ChooseRoute.OnNext(new ChooseRouteCommand());
        }
        
        /// <summary>
        /// Sends a SetLoveCommand; this method itself leaves IsLove and LoveCnt unchanged.
        /// </summary>
        public virtual void ExecuteSetLove() {
            SetLove.OnNext(new SetLoveCommand());
        }
        
        /// <summary>
        /// Publishes an empty SendCommand; Comment, CommentName and CommentItemIndex stay on the
        /// view model and are not copied into the command here.
        /// </summary>
        public virtual void ExecuteSend() {
            Send.OnNext(new SendCommand());
        }
        
        public virtual void ExecuteAddCommentToPool() {
            AddCommentToPool.OnNext(new AddCommentToPoolCommand());
        }
        
        /// <summary>
        /// Restores the eleven scalars through the value properties, in the same order Write stores
        /// them. Each collection block runs only under DeepSerialize and clears its collection
        /// before adding the deserialized items. For example, reading a stream that holds three
        /// places into an instance that already holds two leaves three, not five.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            Comment = stream.DeserializeString("Comment");
            IsLove = stream.DeserializeBool("IsLove");
            CommentName = stream.DeserializeString("CommentName");
            CommentItemIndex = stream.DeserializeInt("CommentItemIndex");
            LoveCnt = stream.DeserializeString("LoveCnt");
            IsLogin = stream.DeserializeBool("IsLogin");
            PathName = stream.DeserializeString("PathName");
            Intro = stream.DeserializeString("Intro");
            IntroShow = stream.DeserializeString("IntroShow");
            RecommendTime = stream.DeserializeString("RecommendTime");
            PathId = stream.DeserializeInt("PathId");
            // The two deep blocks test the same flag separately, so either both collections are
            // replaced or neither is.
            if (stream.DeepSerialize) {
                this.RecommendPlace.Clear();
                this.RecommendPlace.AddRange(stream.DeserializeObjectArray<RecommendPlaceViewModel>("RecommendPlace"));
            }
            if (stream.DeepSerialize) {
                this.Comments.Clear();
                this.Comments.AddRange(stream.DeserializeObjectArray<CommentItemViewModel>("Comments"));
            }
        }
        
        /// <summary>
        /// Writes the eleven scalar keys and, only under DeepSerialize, the RecommendPlace array
        /// followed by the Comments array. Icon is not written, so a later Read restores everything
        /// here except the texture.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("Comment", Comment);
            stream.SerializeBool("IsLove", IsLove);
            stream.SerializeString("CommentName", CommentName);
            stream.SerializeInt("CommentItemIndex", CommentItemIndex);
            stream.SerializeString("LoveCnt", LoveCnt);
            stream.SerializeBool("IsLogin", IsLogin);
            stream.SerializeString("PathName", PathName);
            stream.SerializeString("Intro", Intro);
            stream.SerializeString("IntroShow", IntroShow);
            stream.SerializeString("RecommendTime", RecommendTime);
            stream.SerializeInt("PathId", PathId);
            if (stream.DeepSerialize) {
                stream.SerializeArray("RecommendPlace", RecommendPlace);
            }
            if (stream.DeepSerialize) {
                stream.SerializeArray("Comments", Comments);
            }
        }
        
        /// <summary>
        /// Lists all seven signals by name with a void parameter type, matching the Execute
        /// methods, which each build their command with no arguments.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Refresh", Refresh) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ReadAllIntro", ReadAllIntro) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Share", Share) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ChooseRoute", ChooseRoute) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("SetLove", SetLove) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Send", Send) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("AddCommentToPool", AddCommentToPool) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_CommentProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsLoveProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_CommentNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_CommentItemIndexProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_LoveCntProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsLoginProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PathNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IntroProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IntroShowProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IconProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_RecommendTimeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PathIdProperty, false, false, false, false));
            // Both collections are registered with their first two flags true, while the twelve
            // P<T> wrappers before them pass false for all four.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_RecommendPlace, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_Comments, true, true, false, false));
        }
    }
}
