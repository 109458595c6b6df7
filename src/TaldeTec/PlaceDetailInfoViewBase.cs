/*
 * Unity view base for a place's detail screen. It seeds the view model's PlaceId and Comment from
 * inspector fields. When a property's toggle is on, it binds that property to an empty overridable
 * callback. It sends the PlaceIdChange command with this view model as sender. It also holds three
 * child parts: the picture carousel, the name line and the introduction. Each part comes from the
 * inspector or, if unset, through EnsureComponent on this view's own game object.
 */
namespace TaldeTec
{
    using System;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    using UnityEngine;
    using UnityEngine.Serialization;

    public class PlaceDetailInfoViewBase : ViewBase
    {
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public int _PlaceId;

        /// <summary>
        /// Unity deserializes an unset string as empty, and CommentChanged reads its Length.
        /// </summary>
        [SerializeField, UFGroup("View Model Properties"), HideInInspector]
        public string _Comment = "";

        [UFToggleGroup("PlaceId"), HideInInspector]
        public bool _BindPlaceId = true;

        [SerializeField, HideInInspector, UFGroup("PlaceId"), FormerlySerializedAs("_PlaceIdonlyWhenChanged")]
        protected bool _PlaceIdOnlyWhenChanged;

        [UFToggleGroup("Comment"), HideInInspector]
        public bool _BindComment = true;

        [SerializeField, HideInInspector, UFGroup("Comment"), FormerlySerializedAs("_CommentonlyWhenChanged")]
        protected bool _CommentOnlyWhenChanged;

        /// <summary>
        /// If left unset, the PDCarouselItem property fills this field on first access, and later
        /// reads reuse that component.
        /// </summary>
        [SerializeField]
        private PDCarouselItem _PDCarouselItem;

        [SerializeField]
        private PDNameItem _PDNameItem;

        [SerializeField]
        private PDIntroItem _PDIntroItem;

        public override Type ViewModelType
        {
            get { return typeof(PlaceDetailInfoViewModel); }
        }

        public PlaceDetailInfoViewModel PlaceDetailInfo
        {
            get { return (PlaceDetailInfoViewModel)ViewModelObject; }
        }

        public virtual PDCarouselItem PDCarouselItem
        {
            // The result is cached in the field, so EnsureComponent runs at most once while the
            // field stays set.
            get { return _PDCarouselItem ?? (_PDCarouselItem = ViewBindings.EnsureComponent<PDCarouselItem>(gameObject)); }
        }

        public virtual PDNameItem PDNameItem
        {
            get { return _PDNameItem ?? (_PDNameItem = ViewBindings.EnsureComponent<PDNameItem>(gameObject)); }
        }

        public virtual PDIntroItem PDIntroItem
        {
            get { return _PDIntroItem ?? (_PDIntroItem = ViewBindings.EnsureComponent<PDIntroItem>(gameObject)); }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var viewModel = (PlaceDetailInfoViewModel)model;
            // Inspector values become the view model's starting PlaceId and Comment, overwriting
            // what it held.
            viewModel.PlaceId = _PlaceId;
            viewModel.Comment = _Comment;
        }

        public override void Bind()
        {
            base.Bind();
            if (_BindPlaceId)
            {
                this.BindProperty(PlaceDetailInfo.PlaceIdProperty, PlaceIdChanged, _PlaceIdOnlyWhenChanged);
            }
            // With _BindComment off, this view never calls CommentChanged, whatever the view
            // model's Comment does.
            if (_BindComment)
            {
                this.BindProperty(PlaceDetailInfo.CommentProperty, CommentChanged, _CommentOnlyWhenChanged);
            }
        }

        public virtual void PlaceIdChanged(int arg1)
        {
        }

        public virtual void CommentChanged(string arg1)
        {
        }

        public virtual void ExecutePlaceIdChange()
        {
            // The sender is this view's own view model, so a handler can cast it back to
            // PlaceDetailInfoViewModel.
            PlaceDetailInfo.PlaceIdChange.OnNext(new PlaceIdChangeCommand { Sender = PlaceDetailInfo });
        }
    }
}
