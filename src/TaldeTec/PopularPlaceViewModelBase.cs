/*
 * Holds one popular place as eleven wrapper fields, each exposed both as the wrapper and as a
 * plain value that forwards to the wrapper's Value. Bind creates every wrapper, so the plain-value
 * accessors, Read and Write all depend on Bind having run first. Read and Write carry ten of the
 * eleven values through an ISerializerStream under matching keys; the Texture2D Icon is never
 * serialized. FillProperties reports all eleven wrappers, Icon included, while FillCommands
 * contributes nothing beyond the base list.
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
    /// 景点所属的城市
    /// </summary>
    public class PopularPlaceViewModelBase : ViewModel {
        
        /// <summary>
        /// Backs Intro; null until Bind.
        /// </summary>
        private P<string> _IntroProperty;
        
        /// <summary>
        /// Backs AtlaNum, a string, and is created in Bind under the name "AtlaNum".
        /// </summary>
        private P<string> _AtlaNumProperty;
        
        /// <summary>
        /// Backs Love, which is held as a string rather than a number, so a count travels as text,
        /// for example "12".
        /// </summary>
        private P<string> _LoveProperty;
        
        /// <summary>
        /// Backs Icon. It is registered in FillProperties but skipped by Read and Write, so a Read
        /// leaves Icon at whatever value it already had.
        /// </summary>
        private P<Texture2D> _IconProperty;
        
        /// <summary>
        /// Backs Browse, another count held as a string, for example "340".
        /// </summary>
        private P<string> _BrowseProperty;
        
        /// <summary>
        /// Backs IconName; being a string, its Value may be null or empty after Bind.
        /// </summary>
        private P<string> _IconNameProperty;
        
        /// <summary>
        /// Backs SortId, one of the two int values serialized by this class.
        /// </summary>
        private P<int> _SortIdProperty;
        
        /// <summary>
        /// Backs IsPopular, the only bool value in this class.
        /// </summary>
        private P<bool> _IsPopularProperty;
        
        /// <summary>
        /// Backs PlaceId; it is serialized with SerializeInt under the key "PlaceId".
        /// </summary>
        private P<int> _PlaceIdProperty;
        
        /// <summary>
        /// Backs PlaceName; null until Bind.
        /// </summary>
        private P<string> _PlaceNameProperty;
        
        /// <summary>
        /// Backs Comment, whose value is a string rather than a bool.
        /// </summary>
        private P<string> _CommentProperty;
        
        public PopularPlaceViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// 暂时没用
        /// </summary>
        public virtual P<string> IntroProperty {
            // Returns the field as is, so before Bind this returns null.
            get {
                return this._IntroProperty;
            }
            set {
                this._IntroProperty = value;
            }
        }
        
        /// <summary>
        /// 图集文件名
        /// </summary>
        public virtual P<string> AtlaNumProperty {
            get {
                return this._AtlaNumProperty;
            }
            set {
                this._AtlaNumProperty = value;
            }
        }
        
        /// <summary>
        /// 景点的喜欢数
        /// </summary>
        public virtual P<string> LoveProperty {
            get {
                return this._LoveProperty;
            }
            set {
                this._LoveProperty = value;
            }
        }
        
        /// <summary>
        /// 景点图标Elf
        /// </summary>
        public virtual P<Texture2D> IconProperty {
            // Replacing this wrapper also changes what FillProperties reports, because that method
            // reads the backing field directly.
            get {
                return this._IconProperty;
            }
            set {
                this._IconProperty = value;
            }
        }
        
        /// <summary>
        /// 景点的浏览数
        /// </summary>
        public virtual P<string> BrowseProperty {
            get {
                return this._BrowseProperty;
            }
            set {
                this._BrowseProperty = value;
            }
        }
        
        /// <summary>
        /// 景点图标的Sprite名称
        /// </summary>
        public virtual P<string> IconNameProperty {
            get {
                return this._IconNameProperty;
            }
            set {
                this._IconNameProperty = value;
            }
        }
        
        /// <summary>
        /// 排序编号
        /// </summary>
        public virtual P<int> SortIdProperty {
            get {
                return this._SortIdProperty;
            }
            set {
                this._SortIdProperty = value;
            }
        }
        
        /// <summary>
        /// 是否为热门景点
        /// </summary>
        public virtual P<bool> IsPopularProperty {
            get {
                return this._IsPopularProperty;
            }
            set {
                this._IsPopularProperty = value;
            }
        }
        
        /// <summary>
        /// 城市的唯一编号
        /// </summary>
        public virtual P<int> PlaceIdProperty {
            get {
                return this._PlaceIdProperty;
            }
            set {
                this._PlaceIdProperty = value;
            }
        }
        
        /// <summary>
        /// 景点名称
        /// </summary>
        public virtual P<string> PlaceNameProperty {
            get {
                return this._PlaceNameProperty;
            }
            set {
                this._PlaceNameProperty = value;
            }
        }
        
        /// <summary>
        /// 是否有评论
        /// </summary>
        public virtual P<string> CommentProperty {
            get {
                return this._CommentProperty;
            }
            set {
                this._CommentProperty = value;
            }
        }
        
        /// <summary>
        /// 暂时没用
        /// </summary>
        public virtual string Intro {
            get {
                // Dereferences IntroProperty, so reading Intro before Bind throws
                // NullReferenceException.
                return this.IntroProperty.Value;
            }
            set {
                this.IntroProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 图集文件名
        /// </summary>
        public virtual string AtlaNum {
            get {
                return this.AtlaNumProperty.Value;
            }
            set {
                this.AtlaNumProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 景点的喜欢数
        /// </summary>
        public virtual string Love {
            get {
                // Returns the text unchanged; turning it into a number is left to callers, and
                // text such as "1.2k" would not parse as an int.
                return this.LoveProperty.Value;
            }
            set {
                this.LoveProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 景点图标Elf
        /// </summary>
        public virtual Texture2D Icon {
            get {
                // Returns the Texture2D currently held, which Read never sets.
                return this.IconProperty.Value;
            }
            set {
                this.IconProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 景点的浏览数
        /// </summary>
        public virtual string Browse {
            get {
                return this.BrowseProperty.Value;
            }
            set {
                this.BrowseProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 景点图标的Sprite名称
        /// </summary>
        public virtual string IconName {
            get {
                return this.IconNameProperty.Value;
            }
            set {
                this.IconNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 排序编号
        /// </summary>
        public virtual int SortId {
            get {
                // Example: after Bind, SortId = 3 sets SortIdProperty.Value to 3; Write emits 3
                // with SerializeInt("SortId", 3), and Read restores it with
                // DeserializeInt("SortId").
                return this.SortIdProperty.Value;
            }
            set {
                this.SortIdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 是否为热门景点
        /// </summary>
        public virtual bool IsPopular {
            get {
                // Forwards to IsPopularProperty.Value and throws if Bind has not run.
                return this.IsPopularProperty.Value;
            }
            set {
                this.IsPopularProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 城市的唯一编号
        /// </summary>
        public virtual int PlaceId {
            get {
                // Same dereference pattern as the other plain-value accessors; PlaceIdProperty
                // must be non-null.
                return this.PlaceIdProperty.Value;
            }
            set {
                this.PlaceIdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 景点名称
        /// </summary>
        public virtual string PlaceName {
            get {
                return this.PlaceNameProperty.Value;
            }
            set {
                this.PlaceNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// 是否有评论
        /// </summary>
        public virtual string Comment {
            get {
                // Forwards the Comment text, which may be null if never set or if null was
                // written.
                return this.CommentProperty.Value;
            }
            set {
                this.CommentProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, then creates one wrapper per value with this view model and its
        /// property name. The name strings match the serializer keys, though Read and Write pass
        /// their own literals. Calling Bind again replaces every wrapper instance.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this._IntroProperty = new P<string>(this, "Intro");
            this._AtlaNumProperty = new P<string>(this, "AtlaNum");
            this._LoveProperty = new P<string>(this, "Love");
            this._IconProperty = new P<Texture2D>(this, "Icon");
            this._BrowseProperty = new P<string>(this, "Browse");
            this._IconNameProperty = new P<string>(this, "IconName");
            this._SortIdProperty = new P<int>(this, "SortId");
            this._IsPopularProperty = new P<bool>(this, "IsPopular");
            this._PlaceIdProperty = new P<int>(this, "PlaceId");
            this._PlaceNameProperty = new P<string>(this, "PlaceName");
            this._CommentProperty = new P<string>(this, "Comment");
        }
        
        /// <summary>
        /// Restores ten values through the plain-value setters, so Bind must have run. Icon is not
        /// read, so it keeps its previous Texture2D.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.Intro = stream.DeserializeString("Intro");
            this.AtlaNum = stream.DeserializeString("AtlaNum");
            this.Love = stream.DeserializeString("Love");
            // Browse is read here, between Love and IconName, in the same position Write gives it.
            this.Browse = stream.DeserializeString("Browse");
            this.IconName = stream.DeserializeString("IconName");
            // SortId is read as an int, and IsPopular right after it is read as a bool; the types
            // must match those used in Write.
            this.SortId = stream.DeserializeInt("SortId");
            this.IsPopular = stream.DeserializeBool("IsPopular");
            this.PlaceId = stream.DeserializeInt("PlaceId");
            this.PlaceName = stream.DeserializeString("PlaceName");
            this.Comment = stream.DeserializeString("Comment");
        }
        
        /// <summary>
        /// Writes base state, then the same ten values in the same order Read expects, under the
        /// same keys. Icon is left out.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("Intro", this.Intro);
            stream.SerializeString("AtlaNum", this.AtlaNum);
            stream.SerializeString("Love", this.Love);
            stream.SerializeString("Browse", this.Browse);
            stream.SerializeString("IconName", this.IconName);
            // SortId and PlaceId are the only int values written; the other non-bool values go out
            // as strings.
            stream.SerializeInt("SortId", this.SortId);
            stream.SerializeBool("IsPopular", this.IsPopular);
            stream.SerializeInt("PlaceId", this.PlaceId);
            stream.SerializeString("PlaceName", this.PlaceName);
            stream.SerializeString("Comment", this.Comment);
        }
        
        /// <summary>
        /// Adds no commands beyond those from the base class.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Registers all eleven wrappers in Bind order, including Icon even though Icon is not
        /// serialized. Each entry gets the same four false flags. It reads the fields directly, so
        /// it needs Bind first to avoid null entries.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_IntroProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_AtlaNumProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_LoveProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_IconProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_BrowseProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_IconNameProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_SortIdProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_IsPopularProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_PlaceIdProperty
                            , false
                            , false
                            , false
                            , false));
            list.Add(new ViewModelPropertyInfo(_PlaceNameProperty
                            , false
                            , false
                            , false
                            , false));
            // Comment is the last entry, matching its place in Bind, Read and Write.
            list.Add(new ViewModelPropertyInfo(_CommentProperty
                            , false
                            , false
                            , false
                            , false));
        }
    }
}
