/*
 * Holds the share screen's state: three observable values, SharePop, Icon and appName, each
 * wrapped in a P<T>, and six command signals for the share targets, pop and the back button. Bind
 * creates every wrapper and signal, so the value accessors and Execute methods only work after it
 * has run. Views bind to the properties and signals, and the Execute methods push fresh command
 * objects into the signals. Read and Write persist only the two strings, and FillCommands and
 * FillProperties list the same members for reflection.
 */
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;
using UnityEngine;
using UnityEngine.Events;
namespace TaldeTec {
    /// <summary>
    /// Base class providing the basic implementation of the ShareMainViewModel
    /// </summary>
    public class ShareMainViewModelBase : ViewModel {
        /// <summary>
        /// All of these fields stay null until Bind assigns them; nothing here creates them
        /// earlier.
        /// </summary>
        private P<string> _SharePopProperty;
        private P<Texture2D> _IconProperty;
        private P<string> _appNameProperty;
        private Signal<ShareQQCommand> _ShareQQ;
        private Signal<ShareWXCommand> _ShareWX;
        private Signal<ShareWEIBOCommand> _ShareWEIBO;
        private Signal<ShareWXFriendCommand> _ShareWXFriend;
        private Signal<PopCommand> _Pop;
        private Signal<BackBtnCommand> _BackBtn;
        public ShareMainViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        /// <summary>
        /// Public setters let code swap a wrapper out; the plain value accessors below always go
        /// through whichever instance is current.
        /// </summary>
        public virtual P<string> SharePopProperty {
            get { return _SharePopProperty; }
            set { _SharePopProperty = value; }
        }
        public virtual P<Texture2D> IconProperty {
            get { return _IconProperty; }
            set { _IconProperty = value; }
        }
        public virtual P<string> appNameProperty {
            get { return _appNameProperty; }
            set { _appNameProperty = value; }
        }
        /// <summary>
        /// Value for the SharePop Property
        /// </summary>
        public virtual string SharePop {
            // Reads through the P<string>, so this throws a NullReferenceException before Bind has
            // run.
            get {
                return SharePopProperty.Value;
            }
            set {
                // Writes go to the wrapper's Value, the same object that views subscribe to
                // through SharePopProperty.
                SharePopProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Value for the Icon Property
        /// </summary>
        public virtual UnityEngine.Texture2D Icon {
            // Same pattern as SharePop; Icon is a Texture2D and is left out of Read and Write, so
            // it is not persisted.
            get {
                return IconProperty.Value;
            }
            set {
                IconProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Value for the appName Property
        /// </summary>
        public virtual string appName {
            get {
                return appNameProperty.Value;
            }
            set {
                appNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Signals are created in Bind; a view wires buttons to them with BindGameObjectToCommand
        /// and listens with BindCommandExecuted.
        /// </summary>
        public virtual Signal<ShareQQCommand> ShareQQ {
            get { return _ShareQQ; }
            set { _ShareQQ = value; }
        }
        
        public virtual Signal<ShareWXCommand> ShareWX {
            get { return _ShareWX; }
            set { _ShareWX = value; }
        }
        
        public virtual Signal<ShareWEIBOCommand> ShareWEIBO {
            get { return _ShareWEIBO; }
            set { _ShareWEIBO = value; }
        }
        
        public virtual Signal<ShareWXFriendCommand> ShareWXFriend {
            get { return _ShareWXFriend; }
            set { _ShareWXFriend = value; }
        }
        
        public virtual Signal<PopCommand> Pop {
            get { return _Pop; }
            set { _Pop = value; }
        }
        
        public virtual Signal<BackBtnCommand> BackBtn {
            get { return _BackBtn; }
            set { _BackBtn = value; }
        }
        
        /// <summary>
        /// Runs base.Bind first, then builds all six signals with this view model as owner and the
        /// three properties, using the same names as the serialization keys for SharePop and
        /// appName. A second call replaces every instance with a new one.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.ShareQQ = new Signal<ShareQQCommand>(this);
            this.ShareWX = new Signal<ShareWXCommand>(this);
            this.ShareWEIBO = new Signal<ShareWEIBOCommand>(this);
            this.ShareWXFriend = new Signal<ShareWXFriendCommand>(this);
            this.Pop = new Signal<PopCommand>(this);
            this.BackBtn = new Signal<BackBtnCommand>(this);
            // Assigns the backing fields directly instead of going through the virtual property
            // setters.
            _SharePopProperty = new P<string>(this, "SharePop");
            _IconProperty = new P<Texture2D>(this, "Icon");
            _appNameProperty = new P<string>(this, "appName");
        }
        
        /// <summary>
        /// Executes the ShareQQ Command.
        /// </summary>
        public virtual void ExecuteShareQQ() {
            // Sends a new command with no Sender set; the view's ExecuteShareQQ sets Sender to the
            // view model.
            this.ShareQQ.OnNext(new ShareQQCommand() {
});
        }
        
        /// <summary>
        /// Executes the ShareWX Command.
        /// </summary>
        public virtual void ExecuteShareWX() {
            this.ShareWX.OnNext(new ShareWXCommand() {
});
        }
        
        /// <summary>
        /// Executes the ShareWEIBO Command.
        /// </summary>
        public virtual void ExecuteShareWEIBO() {
            this.ShareWEIBO.OnNext(new ShareWEIBOCommand() {
});
        }
        
        /// <summary>
        /// Executes the ShareWXFriend Command.
        /// </summary>
        public virtual void ExecuteShareWXFriend() {
            this.ShareWXFriend.OnNext(new ShareWXFriendCommand() {
});
        }
        
        /// <summary>
        /// Executes the Pop Command.
        /// </summary>
        public virtual void ExecutePop() {
            // Pop is also fired by ShareMainView whenever SharePop changes.
            this.Pop.OnNext(new PopCommand() {
});
        }
        
        /// <summary>
        /// Executes the BackBtn Command.
        /// </summary>
        public virtual void ExecuteBackBtn() {
            this.BackBtn.OnNext(new BackBtnCommand() {
});
        }
        
        /// <summary>
        /// Deserialize the viewmodel from the stream
        /// </summary>
        public override void Read(ISerializerStream stream) {
            // Only SharePop and appName are read back, through their setters, which need Bind to
            // have run first.
            base.Read(stream);
            SharePop = stream.DeserializeString("SharePop");
			appName = stream.DeserializeString("appName");
        }
        
        /// <summary>
        /// Serialize the viewmodel from the stream
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            // The keys here must match those in Read, or a round trip loses the value.
            stream.SerializeString("SharePop", SharePop);
			stream.SerializeString("appName", appName);
        }
        
        /// <summary>
        /// Fills a list with the commands available for this ViewModel (used in reflection).
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            // Each command is listed with ParameterType void because none of them takes an
            // argument beyond the command object.
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ShareQQ", this.ShareQQ){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ShareWX", this.ShareWX){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ShareWEIBO", this.ShareWEIBO){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ShareWXFriend", this.ShareWXFriend){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("Pop", this.Pop){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("BackBtn", this.BackBtn){ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Fills a list with the properties available for this ViewModel (used in reflection).
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // Reads the fields set in Bind, which are still null before it runs.
            list.Add(new ViewModelPropertyInfo(_SharePopProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_appNameProperty, false, false, false, false));
        }
    }
}
