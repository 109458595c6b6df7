/*
 * Binds a ScenicAtlasGuiViewModel to its view. The AtlasItems collection becomes child views,
 * LikeSum feeds both a Text element and a handler, and IsLike feeds both a Toggle and a handler.
 * Inspector values seed LikeSum and IsLike on initialization, and GetAtlas and Like commands go
 * back through the view model. Subclasses change how item views are created, added and removed by
 * overriding the virtual hooks.
 */
namespace TaldeTec
{
    using UnityEngine;
    using System;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.Kernel;
    using UnityEngine.EventSystems;
    using uFrame.MVVM.Views;
    using UnityEngine.UI;
    using uFrame.IOC;
    
    
    public partial class ScenicAtlasGuiViewBase : ViewBase
    {
        
        /// <summary>
        /// Optional inspector reference; the ScenicAtlasObj property fills it from this GameObject
        /// when it is empty.
        /// </summary>
        [SerializeField()]
        private ScenicAtlasObj _ScenicAtlasObj;
        
        /// <summary>
        /// Parent transform handed to BindToViewCollection for the item views.
        /// </summary>
        [SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_AtlasItemsparent")]
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("AtlasItems")]
        protected Transform _AtlasItemsParent;

        /// <summary>
        /// Passed to BindToViewCollection as its view-first flag.
        /// </summary>
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("AtlasItems")]
        [UnityEngine.Serialization.FormerlySerializedAs("_AtlasItemsviewFirst")]
        [UnityEngine.HideInInspector()]
        protected bool _AtlasItemsViewFirst;

        [SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_IsLikeonlyWhenChanged")]
        [uFrame.MVVM.Attributes.UFGroup("IsLike")]
        protected bool _IsLikeOnlyWhenChanged = false;

        /// <summary>
        /// Toggle linked to IsLike when _BindIsLike is true.
        /// </summary>
        [SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_IsLiketoggle")]
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("IsLike")]
        protected Toggle _IsLikeToggle;

        /// <summary>
        /// Text element linked to LikeSum when _BindLikeSum is true.
        /// </summary>
        [SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_LikeSuminput")]
        [uFrame.MVVM.Attributes.UFGroup("LikeSum")]
        protected Text _LikeSumInput;

        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("LikeSum")]
        [UnityEngine.Serialization.FormerlySerializedAs("_LikeSumonlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        protected bool _LikeSumOnlyWhenChanged = false;

        /// <summary>
        /// When false, no item views are created for AtlasItems, and the create, add and remove
        /// hooks are never called.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("AtlasItems")]
        [HideInInspector]
        public bool _BindAtlasItems = true;

        /// <summary>
        /// Gates both LikeSum bindings: the Text element and LikeSumChanged.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("LikeSum")]
        [HideInInspector]
        public bool _BindLikeSum = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("IsLike")]
        [HideInInspector]
        public bool _BindIsLike = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(ScenicAtlasGuiViewModel);
            }
        }
        
        /// <summary>
        /// Casts the current view model; a view model of another type throws InvalidCastException.
        /// </summary>
        public ScenicAtlasGuiViewModel ScenicAtlasGui
        {
            get
            {
                return ((ScenicAtlasGuiViewModel)(ViewModelObject));
            }
        }
        
        public virtual ScenicAtlasObj ScenicAtlasObj
        {
            get
            {
                // Cached component, added through EnsureComponent on first use if none was
                // assigned; ScenicAtlasGuiView uses its GameObject as the item template.
                return this._ScenicAtlasObj ?? (this._ScenicAtlasObj = ViewBindings.EnsureComponent<ScenicAtlasObj>(this.gameObject));
            }
        }

        /// <summary>
        /// Starting like count held as a string, null by default, and copied into the view model on
        /// initialization.
        /// </summary>
        [HideInInspector(), SerializeField(), uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _LikeSum = null;

        [HideInInspector, SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public bool _IsLike = false;

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            // Runs after base initialization, so these inspector values replace whatever LikeSum
            // and IsLike held.
            var casted = ((ScenicAtlasGuiViewModel)(model));
            casted.LikeSum = this._LikeSum;
            casted.IsLike = this._IsLike;
        }
        
        public override void Bind()
        {
            base.Bind();
			if (_BindAtlasItems)
			{
                // Each AtlasItemViewModel in the collection gets a view from AtlasItemsCreateView,
                // with _AtlasItemsParent as the parent, and views that are added or removed go to
                // the matching hooks.
                ViewBindings.BindToViewCollection<AtlasItemViewModel>(this, this.ScenicAtlasGui.AtlasItems, this.AtlasItemsCreateView, this.AtlasItemsAdded, this.AtlasItemsRemoved, this._AtlasItemsParent, this._AtlasItemsViewFirst);
			}

			if (_BindLikeSum)
			{
                ViewBindings.BindProperty<System.String>(this, this.ScenicAtlasGui.LikeSumProperty, this.LikeSumChanged, this._LikeSumOnlyWhenChanged);
			}

			// The same flag as above: LikeSum is bound twice, once to the handler and once to the
			// Text element.
			if (_BindLikeSum)
			{
                this.BindTextToProperty(this._LikeSumInput, this.ScenicAtlasGui.LikeSumProperty);
			}

			if (_BindIsLike)
			{
                this.BindToggleToProperty(this._IsLikeToggle, this.ScenicAtlasGui.IsLikeProperty);
			}

			// IsLike likewise has two bindings under one flag, first the Toggle and then
			// IsLikeChanged.
			if (_BindIsLike)
			{
                ViewBindings.BindProperty<System.Boolean>(this, this.ScenicAtlasGui.IsLikeProperty, this.IsLikeChanged, this._IsLikeOnlyWhenChanged);
			}
        }
        
        public virtual ViewBase AtlasItemsCreateView(ViewModel viewModel)
        {
            // By default this calls InstantiateView with only the view model; ScenicAtlasGuiView
            // overrides it to clone its own template.
            return this.InstantiateView(viewModel);
        }
        
        public virtual void AtlasItemsAdded(ViewBase view)
        {
        }
        
        public virtual void AtlasItemsRemoved(ViewBase view)
        {
        }
        
        public virtual void LikeSumChanged(string arg1)
        {
        }
        
        public virtual void IsLikeChanged(bool arg1)
        {
        }
        
        public virtual void ExecuteGetAtlas()
        {
            this.ScenicAtlasGui.GetAtlas.OnNext(new TaldeTec.GetAtlasCommand() {
                        Sender = ScenicAtlasGui,
                    });
        }
        
        /// <summary>
        /// Builds a new LikeCommand that carries the current view model as Sender.
        /// </summary>
        public virtual void ExecuteLike()
        {
            this.ScenicAtlasGui.Like.OnNext(new TaldeTec.LikeCommand() {
                        Sender = ScenicAtlasGui,
                    });
        }
        
        public virtual void ExecuteGetAtlas(GetAtlasCommand command)
        {
            command.Sender = ScenicAtlasGui;
            this.ScenicAtlasGui.GetAtlas.OnNext(command);
        }
        
        /// <summary>
        /// Stamps this view's ScenicAtlasGui as Sender, replacing any existing one, and then sends
        /// the command through Like.
        /// </summary>
        public virtual void ExecuteLike(LikeCommand command)
        {
            command.Sender = ScenicAtlasGui;
            this.ScenicAtlasGui.Like.OnNext(command);
        }
    }
}
