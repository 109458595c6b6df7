using System;
using UnityEngine.UI;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;

namespace TaldeTec {
    public class ShareMainViewBase : ViewBase {
        /// <summary>
        /// Left empty in the inspector, it is filled lazily by the DownLoadIcon accessor.
        /// </summary>
        [SerializeField]
        private DownLoadIcon _DownLoadIcon;
        
        [SerializeField]
        private ShareIcon _ShareIcon;
        
        
        /// <summary>
        /// Inspector defaults copied into the view model by InitializeViewModel before binding.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _SharePop;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public UnityEngine.Texture2D _Icon;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _appName;
        
        /// <summary>
        /// Passed to BindProperty for Icon; when true the handler is not called with the initial
        /// value.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [FormerlySerializedAs("_IcononlyWhenChanged")]
        [UFGroup("Icon")]
        protected bool _IconOnlyWhenChanged;
        /// <summary>
        /// The GameObject whose click is bound to the BackBtn command when _BindBackBtn is set.
        /// </summary>
        [FormerlySerializedAs("_BackBtntarget")]
        [SerializeField]
        [UFGroup("BackBtn")]
        [HideInInspector]
        protected GameObject _BackBtnTarget;
        
        [HideInInspector]
        [SerializeField]
        [FormerlySerializedAs("_ShareQQtarget")]
        [UFGroup("ShareQQ")]
        protected GameObject _ShareQQTarget;
        
        [UFGroup("ShareWX")]
        [SerializeField]
        [FormerlySerializedAs("_ShareWXtarget")]
        [HideInInspector]
        protected GameObject _ShareWXTarget;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("SharePop")]
        [FormerlySerializedAs("_SharePoponlyWhenChanged")]
        protected bool _SharePopOnlyWhenChanged;
        
        [SerializeField]
        [FormerlySerializedAs("_ShareWEIBOtarget")]
        [UFGroup("ShareWEIBO")]
        [HideInInspector]
        protected GameObject _ShareWEIBOTarget;
        
        [SerializeField]
        [FormerlySerializedAs("_ShareWXFriendtarget")]
        [HideInInspector]
        [UFGroup("ShareWXFriend")]
        protected GameObject _ShareWXFriendTarget;
        
        /// <summary>
        /// The Text that the appName property is shown in when _BindappName is set.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_appNameinput")]
        [HideInInspector]
        [UFGroup("appName")]
        protected UnityEngine.UI.Text _appNameInput;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier ;
            }
        }
        
        /// <summary>
        /// The type of view model that this view represents
        /// </summary>
        public override Type ViewModelType {
            // Tells the framework which view model type to create or accept for this view.
            get { return typeof (ShareMainViewModel); }
        }
        
        /// <summary>
        /// The bound view model
        /// </summary>
        public ShareMainViewModel ShareMain {
            // This cast throws if a view model of another type was assigned to this view.
            get { return (ShareMainViewModel) ViewModelObject; }
        }
        
        public virtual DownLoadIcon DownLoadIcon {
            get {
                // Adds the component to this GameObject on first use if it is missing, then caches
                // it.
                return _DownLoadIcon ?? (_DownLoadIcon = ViewBindings.EnsureComponent<DownLoadIcon>(gameObject));
            }
        }
        
        public virtual ShareIcon ShareIcon {
            get {
                return _ShareIcon ?? (_ShareIcon = ViewBindings.EnsureComponent<ShareIcon>(gameObject));
            }
        }
        
        /// <summary>
        /// View models are set up a bit differently than in the generic view.  Initialization is normally done
        /// after the view model has been set, this will cause an error with properties & collections since they
        /// have to be initialized before the view model is set.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            // Runs before Bind, so the properties hold the inspector values before any handler is
            // attached.
            base.InitializeViewModel(model);
            ShareMainViewModel shareMain = (ShareMainViewModel) model;
            shareMain.SharePop = this._SharePop;
            shareMain.Icon = this._Icon;
            shareMain.appName = this._appName;
        }
        
        /// <summary>
        /// This is the binding entry point, it is called when the View Model is set for this view.
        /// </summary>
        public override void Bind() {
            //Bind Class Methods
            base.Bind();
            //Bind Commands
            if ((this._BindShareWEIBO == true)) {
                // Each binding runs only when its toggle is on, and expects the target field to be
                // set.
                this.BindGameObjectToCommand(this._ShareWEIBOTarget, this.ShareMain.ShareWEIBO);
            }
            
            //Bind Properties
            if ((this._BindIcon == true)) {
                // Calls IconChanged at bind time, then on every change (only on a new value when
                // _IconOnlyWhenChanged is set).
                this.BindProperty(this.ShareMain.IconProperty, this.IconChanged, this._IconOnlyWhenChanged);
            }
            
            //Bind Commands
            if ((this._BindShareWX == true)) {
                this.BindGameObjectToCommand(this._ShareWXTarget, this.ShareMain.ShareWX);
            }
            
            //Bind Commands
            if ((this._BindPop == true)) {
                // Unlike the button commands, Pop has no target object; the view only listens for
                // it being run.
                this.BindCommandExecuted(this.ShareMain.Pop, this.PopExecuted);
            }
            
            //Bind Properties
            if ((this._BindappName == true)) {
                // Changes to appNameProperty are pushed into _appNameInput.
                this.BindTextToProperty(this._appNameInput, this.ShareMain.appNameProperty);
            }
            
            //Bind Commands
            if ((this._BindBackBtn == true)) {
                this.BindGameObjectToCommand(this._BackBtnTarget, this.ShareMain.BackBtn);
            }
            
            //Bind Commands
            if ((this._BindShareWXFriend == true)) {
                this.BindGameObjectToCommand(this._ShareWXFriendTarget, this.ShareMain.ShareWXFriend);
            }
            
            //Bind Properties
            if ((this._BindSharePop == true)) {
                // Subclasses handle this change in SharePopChanged, which ShareMainView overrides.
                this.BindProperty(this.ShareMain.SharePopProperty, this.SharePopChanged, this._SharePopOnlyWhenChanged);
            }
            
            //Bind Commands
            if ((this._BindShareQQ == true)) {
                this.BindGameObjectToCommand(this._ShareQQTarget, this.ShareMain.ShareQQ);
            }
        }
        
        /// <summary>
        /// Handler for the ViewModel's IconChanged Property Change, override to execute
        /// view code.
        /// </summary>        
        public virtual void IconChanged(UnityEngine.Texture2D arg1) {
        }
        
        public virtual void SharePopChanged(string arg1) {
        }
        
        public virtual void PopExecuted(PopCommand command) {
        }
        
        /// <summary>
        /// Fires when an associated command calls ExecuteShareQQ            
        /// </summary>
        public virtual void ExecuteShareQQ() {
            // The Sender is set to the bound view model so that handlers know the source.
            ShareMain.ShareQQ.OnNext(new ShareQQCommand() {Sender=this.ShareMain});;
        }
        
        /// <summary>
        /// Fires when an associated command calls ExecuteShareWX            
        /// </summary>
        public virtual void ExecuteShareWX() {
            ShareMain.ShareWX.OnNext(new ShareWXCommand() {Sender=this.ShareMain});;
        }
        
        /// <summary>
        /// Fires when an associated command calls ExecuteShareWEIBO            
        /// </summary>
        public virtual void ExecuteShareWEIBO() {
            ShareMain.ShareWEIBO.OnNext(new ShareWEIBOCommand() {Sender=this.ShareMain});;
        }
        
        /// <summary>
        /// Fires when an associated command calls ExecuteShareWXFriend            
        /// </summary>
        public virtual void ExecuteShareWXFriend() {
            ShareMain.ShareWXFriend.OnNext(new ShareWXFriendCommand() {Sender=this.ShareMain});;
        }
        
        /// <summary>
        /// Fires when an associated command calls ExecutePop            
        /// </summary>
        public virtual void ExecutePop() {
            ShareMain.Pop.OnNext(new PopCommand() {Sender=this.ShareMain});;
        }
        
        /// <summary>
        /// Fires when an associated command calls ExecuteBackBtn            
        /// </summary>
        public virtual void ExecuteBackBtn() {
            ShareMain.BackBtn.OnNext(new BackBtnCommand() {Sender=this.ShareMain});;
        }
        
        /// <summary>
        /// Helper method used to automate execution of this command
        /// </summary>
        public virtual void ExecuteShareQQ(ShareQQCommand command) {
            // The Sender is overwritten even when the caller already set one.
            command.Sender = ShareMain;
            ShareMain.ShareQQ.OnNext(command);
        }
        
        /// <summary>
        /// Helper method used to automate execution of this command
        /// </summary>
        public virtual void ExecuteShareWX(ShareWXCommand command) {
            command.Sender = ShareMain;
            ShareMain.ShareWX.OnNext(command);
        }
        
        /// <summary>
        /// Helper method used to automate execution of this command
        /// </summary>
        public virtual void ExecuteShareWEIBO(ShareWEIBOCommand command) {
            command.Sender = ShareMain;
            ShareMain.ShareWEIBO.OnNext(command);
        }
        
        /// <summary>
        /// Helper method used to automate execution of this command
        /// </summary>
        public virtual void ExecuteShareWXFriend(ShareWXFriendCommand command) {
            command.Sender = ShareMain;
            ShareMain.ShareWXFriend.OnNext(command);
        }
        
        /// <summary>
        /// Helper method used to automate execution of this command
        /// </summary>
        public virtual void ExecutePop(PopCommand command) {
            command.Sender = ShareMain;
            ShareMain.Pop.OnNext(command);
        }
        
        /// <summary>
        /// Helper method used to automate execution of this command
        /// </summary>
        public virtual void ExecuteBackBtn(BackBtnCommand command) {
            command.Sender = ShareMain;
            ShareMain.BackBtn.OnNext(command);
        }
        
        /// <summary>
        /// The binding toggles default to true, so every binding is active unless it is switched
        /// off in the inspector.
        /// </summary>
        [UFToggleGroup("ShareWEIBO")]
        [HideInInspector]
        public bool _BindShareWEIBO = true;
        
        [UFToggleGroup("Icon")]
        [HideInInspector]
        public bool _BindIcon = true;
        
        [UFToggleGroup("ShareWX")]
        [HideInInspector]
        public bool _BindShareWX = true;
        
        [HideInInspector]
        [UFToggleGroup("Pop")]
        public bool _BindPop = true;
        
        [UFToggleGroup("appName")]
        [HideInInspector]
        public bool _BindappName = true;
        
        [UFToggleGroup("BackBtn")]
        [HideInInspector]
        public bool _BindBackBtn = true;
        
        [UFToggleGroup("ShareWXFriend")]
        [HideInInspector]
        public bool _BindShareWXFriend = true;
        
        [UFToggleGroup("SharePop")]
        [HideInInspector]
        public bool _BindSharePop = true;
        
        [UFToggleGroup("ShareQQ")]
        [HideInInspector]
        public bool _BindShareQQ = true;
    }
}
