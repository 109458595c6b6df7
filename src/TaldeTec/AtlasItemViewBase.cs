/*
 * Connects an atlas item view model to its view. Inspector values seed the view model, and Bind
 * registers one virtual change handler per property, each behind its own _Bind flag. Click
 * commands go back through the view model. Subclasses such as AtlasItemView override the empty
 * handlers to react, and the AtlasItemImage component is found or added lazily the first time it
 * is needed.
 */
namespace TaldeTec
{
    using UnityEngine;
    using System;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.Kernel;
    using UnityEngine.EventSystems;
    using uFrame.MVVM.Views;
    using UnityEngine.UI;
    using uFrame.IOC;
    
    
    public partial class AtlasItemViewBase : ViewBase
    {
        
        /// <summary>
        /// Optional inspector reference; when it is left empty, the AtlasItemImage property fills
        /// it from the same GameObject.
        /// </summary>
        [SerializeField()]
        private AtlasItemImage _AtlasItemImage;
        
        /// <summary>
        /// Passed as the last argument of the AtlasPicture BindProperty call; FormerlySerializedAs
        /// lets Unity still load values saved under the lowercase field name.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAs("_AtlasPictureonlyWhenChanged")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("AtlasPicture")]
        protected bool _AtlasPictureOnlyWhenChanged = false;

        [SerializeField(), HideInInspector, uFrame.MVVM.Attributes.UFGroup("PictureIndex")]
        [UnityEngine.Serialization.FormerlySerializedAs("_PictureIndexonlyWhenChanged")]
        protected bool _PictureIndexOnlyWhenChanged = false;

        [SerializeField(), HideInInspector, uFrame.MVVM.Attributes.UFGroup("PlaceId")]
        [UnityEngine.Serialization.FormerlySerializedAs("_PlaceIdonlyWhenChanged")]
        protected bool _PlaceIdOnlyWhenChanged = false;

        /// <summary>
        /// When false, Bind registers no AtlasPicture binding at all, so AtlasPictureChanged is
        /// never called through this view.
        /// </summary>
        [HideInInspector, uFrame.MVVM.Attributes.UFToggleGroup("AtlasPicture")]
        public bool _BindAtlasPicture = true;

        [HideInInspector, uFrame.MVVM.Attributes.UFToggleGroup("PictureIndex")]
        public bool _BindPictureIndex = true;

        [HideInInspector, uFrame.MVVM.Attributes.UFToggleGroup("PlaceId")]
        public bool _BindPlaceId = true;
        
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
                return typeof(AtlasItemViewModel);
            }
        }
        
        /// <summary>
        /// Casts the current view model; a view model of another type throws InvalidCastException
        /// here.
        /// </summary>
        public AtlasItemViewModel AtlasItem
        {
            get
            {
                return ((AtlasItemViewModel)(ViewModelObject));
            }
        }
        
        public virtual AtlasItemImage AtlasItemImage
        {
            get
            {
                // Returns the cached component or, on first use with none assigned, asks
                // ViewBindings.EnsureComponent for one on this GameObject and caches the result.
                return this._AtlasItemImage ?? (this._AtlasItemImage = ViewBindings.EnsureComponent<AtlasItemImage>(this.gameObject));
            }
        }

        /// <summary>
        /// Inspector defaults for the view model; only InitializeViewModel reads them.
        /// </summary>
        [HideInInspector, SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public int _PictureIndex = 0;
        [HideInInspector, SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public Texture2D _AtlasPicture = null;
        [HideInInspector, SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public int _PlaceId = 0;

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            // Base initialization runs first, and then the serialized values replace whatever the
            // three properties held before.
            base.InitializeViewModel(model);
            var casted = ((AtlasItemViewModel)(model));
            casted.PictureIndex = this._PictureIndex;
            casted.AtlasPicture = this._AtlasPicture;
            casted.PlaceId = this._PlaceId;
        }
        
        public override void Bind()
        {
            base.Bind();
            // Handlers are registered in the order picture, place id, index.
            if (_BindAtlasPicture)
            {
                ViewBindings.BindProperty<UnityEngine.Texture2D>(this, this.AtlasItem.AtlasPictureProperty, this.AtlasPictureChanged, this._AtlasPictureOnlyWhenChanged);
            }
            if (_BindPlaceId)
            {
                ViewBindings.BindProperty<System.Int32>(this, this.AtlasItem.PlaceIdProperty, this.PlaceIdChanged, this._PlaceIdOnlyWhenChanged);
            }
            if (_BindPictureIndex)
            {
                ViewBindings.BindProperty<System.Int32>(this, this.AtlasItem.PictureIndexProperty, this.PictureIndexChanged, this._PictureIndexOnlyWhenChanged);
            }
        }
        
        public virtual void AtlasPictureChanged(UnityEngine.Texture2D arg1)
        {
        }
        
        public virtual void PlaceIdChanged(int arg1)
        {
        }
        
        public virtual void PictureIndexChanged(int arg1)
        {
        }
        
        /// <summary>
        /// Builds a new ClickPictureCommand whose Sender is the current view model and pushes it
        /// through ClickPicture.
        /// </summary>
        public virtual void ExecuteClickPicture()
        {
            this.AtlasItem.ClickPicture.OnNext(new TaldeTec.ClickPictureCommand() {
                        Sender = AtlasItem,
                    });
        }
        
        /// <summary>
        /// Overwrites any Sender already on the command with this view's AtlasItem before pushing
        /// it to ClickPicture.
        /// </summary>
        public virtual void ExecuteClickPicture(ClickPictureCommand command)
        {
            command.Sender = AtlasItem;
            this.AtlasItem.ClickPicture.OnNext(command);
        }
    }
}
