/*
 * Holds one scene list element as seven wrapper fields, each exposed both as the wrapper and as a
 * plain value that forwards to the wrapper's Value. Bind creates the wrappers, so the plain-value
 * accessors, Read and Write only work after Bind. Read and Write carry the six string values
 * through an ISerializerStream under matching keys, while the Texture2D Icon is not serialized.
 * FillProperties reports all seven wrappers, and FillCommands adds nothing of its own.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using TaldeTec;


namespace TaldeTec {
    /// <summary>
    /// 场景列表元素的ViewModel
    /// </summary>
    public class SceneSpotElementViewModelBase : ViewModel {
        
        /// <summary>
        /// Backs Label02; null until Bind.
        /// </summary>
        private P<string> _Label02Property;
        
        /// <summary>
        /// Backs Lable01. The name is spelled this way in Bind, Read and Write alike, and renaming
        /// it in only one place would break the key match between Read and Write.
        /// </summary>
        private P<string> _Lable01Property;
        
        /// <summary>
        /// Backs Icon, the one value that Read and Write skip.
        /// </summary>
        private P<Texture2D> _IconProperty;
        
        /// <summary>
        /// Backs SceneIntro; null until Bind.
        /// </summary>
        private P<string> _SceneIntroProperty;
        
        /// <summary>
        /// Backs SceneName; null until Bind.
        /// </summary>
        private P<string> _SceneNameProperty;
        
        /// <summary>
        /// Backs Address; null until Bind.
        /// </summary>
        private P<string> _AddressProperty;
        
        /// <summary>
        /// Backs OpenTime, held as free text rather than as a time value.
        /// </summary>
        private P<string> _OpenTimeProperty;
        
        public SceneSpotElementViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// 城际异采标签
        /// </summary>
        public virtual P<string> Label02Property {
            get {
                return this._Label02Property;
            }
            set {
                this._Label02Property = value;
            }
        }
        
        /// <summary>
        /// 神州风物标签
        /// </summary>
        public virtual P<string> Lable01Property {
            get {
                return this._Lable01Property;
            }
            set {
                this._Lable01Property = value;
            }
        }
        
        /// <summary>
        /// Exposes the Icon wrapper. Setting a new wrapper redirects Icon and FillProperties to it.
        /// </summary>
        public virtual P<Texture2D> IconProperty {
            get {
                return this._IconProperty;
            }
            set {
                this._IconProperty = value;
            }
        }
        
        /// <summary>
        /// 场景的简介
        /// </summary>
        public virtual P<string> SceneIntroProperty {
            get {
                return this._SceneIntroProperty;
            }
            set {
                this._SceneIntroProperty = value;
            }
        }
        
        /// <summary>
        /// 场景名
        /// </summary>
        public virtual P<string> SceneNameProperty {
            get {
                return this._SceneNameProperty;
            }
            set {
                this._SceneNameProperty = value;
            }
        }
        
        /// <summary>
        /// 场景地址
        /// </summary>
        public virtual P<string> AddressProperty {
            get {
                return this._AddressProperty;
            }
            set {
                this._AddressProperty = value;
            }
        }
        
        /// <summary>
        /// 开放时间文本
        /// </summary>
        public virtual P<string> OpenTimeProperty {
            get {
                return this._OpenTimeProperty;
            }
            set {
                this._OpenTimeProperty = value;
            }
        }
        
        /// <summary>
        /// 城际异采标签
        /// </summary>
        public virtual string Label02 {
            get {
                // Forwards to Label02Property.Value and throws NullReferenceException before Bind.
                return this.Label02Property.Value;
            }
            set {
                this.Label02Property.Value = value;
            }
        }
        
        /// <summary>
        /// 神州风物标签
        /// </summary>
        public virtual string Lable01 {
            get {
                return this.Lable01Property.Value;
            }
            set {
                this.Lable01Property.Value = value;
            }
        }
        
        public virtual Texture2D Icon {
            get {
                // Returns whatever Texture2D was last assigned, because Read never sets it.
                return this.IconProperty.Value;
            }
            set {
                this.IconProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 场景的简介
        /// </summary>
        public virtual string SceneIntro {
            get {
                return this.SceneIntroProperty.Value;
            }
            set {
                this.SceneIntroProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 场景名
        /// </summary>
        public virtual string SceneName {
            get {
                return this.SceneNameProperty.Value;
            }
            set {
                this.SceneNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 场景地址
        /// </summary>
        public virtual string Address {
            get {
                return this.AddressProperty.Value;
            }
            set {
                this.AddressProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 开放时间文本
        /// </summary>
        public virtual string OpenTime {
            get {
                // Example: after Bind, OpenTime = "9:00-17:00" stores that exact text, and Write
                // emits it under "OpenTime" with no parsing.
                return this.OpenTimeProperty.Value;
            }
            set {
                this.OpenTimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, then creates one wrapper per value, each named after its
        /// property. Label02 is created before Lable01, and that same order carries through Read,
        /// Write and FillProperties.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this._Label02Property = new P<string>(this, "Label02");
            this._Lable01Property = new P<string>(this, "Lable01");
            this._IconProperty = new P<Texture2D>(this, "Icon");
            this._SceneIntroProperty = new P<string>(this, "SceneIntro");
            this._SceneNameProperty = new P<string>(this, "SceneName");
            this._AddressProperty = new P<string>(this, "Address");
            this._OpenTimeProperty = new P<string>(this, "OpenTime");
        }
        
        /// <summary>
        /// Restores the six strings through the plain-value setters after base.Read, so Bind must
        /// have run. Icon is not read.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.Label02 = stream.DeserializeString("Label02");
            this.Lable01 = stream.DeserializeString("Lable01");
            this.SceneIntro = stream.DeserializeString("SceneIntro");
            this.SceneName = stream.DeserializeString("SceneName");
            this.Address = stream.DeserializeString("Address");
            this.OpenTime = stream.DeserializeString("OpenTime");
        }
        
        /// <summary>
        /// Writes base state, then the six strings in the order Read expects, under the keys Read
        /// uses.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("Label02", this.Label02);
            stream.SerializeString("Lable01", this.Lable01);
            stream.SerializeString("SceneIntro", this.SceneIntro);
            stream.SerializeString("SceneName", this.SceneName);
            stream.SerializeString("Address", this.Address);
            stream.SerializeString("OpenTime", this.OpenTime);
        }
        
        /// <summary>
        /// Adds no commands beyond those from the base class.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Registers all seven wrappers, Icon included, each with the same four false flags.
        /// Because it reads the backing fields directly, calling it before Bind would register null
        /// entries.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_Label02Property
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_Lable01Property
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_IconProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_SceneIntroProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_SceneNameProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_AddressProperty
                            , false
                            , false
                            , false
                            , false));
            // OpenTime is the last entry, as in Bind.
            list.Add(new ViewModelPropertyInfo(_OpenTimeProperty
                            , false
                            , false
                            , false
                            , false));
        }
    }
}
