/*
 * Unity view base for the place comments screen. Inspector fields seed the view model's PlaceId
 * and Comment. When a property's toggle is on, Bind hooks it to an overridable change callback.
 * ExecutePlaceIdChange sends the PlaceIdChange command with this view model as sender. The change
 * callbacks are empty here for a subclass to fill in.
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

    public class PlaceCommentsInfoViewBase : ViewBase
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

        /// <summary>
        /// FormerlySerializedAs keeps values that scenes and prefabs saved under the older field
        /// name.
        /// </summary>
        [SerializeField, HideInInspector, UFGroup("PlaceId"), FormerlySerializedAs("_PlaceIdonlyWhenChanged")]
        protected bool _PlaceIdOnlyWhenChanged;

        [UFToggleGroup("Comment"), HideInInspector]
        public bool _BindComment = true;

        [SerializeField, HideInInspector, UFGroup("Comment"), FormerlySerializedAs("_CommentonlyWhenChanged")]
        protected bool _CommentOnlyWhenChanged;

        public override Type ViewModelType
        {
            get { return typeof(PlaceCommentsInfoViewModel); }
        }

        public PlaceCommentsInfoViewModel PlaceCommentsInfo
        {
            get { return (PlaceCommentsInfoViewModel)ViewModelObject; }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var viewModel = (PlaceCommentsInfoViewModel)model;
            // Inspector values overwrite whatever the view model held, so they become its starting
            // PlaceId and Comment.
            viewModel.PlaceId = _PlaceId;
            viewModel.Comment = _Comment;
        }

        public override void Bind()
        {
            base.Bind();
            // With _BindPlaceId off, this view never invokes PlaceIdChanged.
            if (_BindPlaceId)
            {
                this.BindProperty(PlaceCommentsInfo.PlaceIdProperty, PlaceIdChanged, _PlaceIdOnlyWhenChanged);
            }
            if (_BindComment)
            {
                // The last argument comes from the inspector's only-when-changed toggle for
                // Comment.
                this.BindProperty(PlaceCommentsInfo.CommentProperty, CommentChanged, _CommentOnlyWhenChanged);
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
            // PlaceCommentsInfoViewModel.
            PlaceCommentsInfo.PlaceIdChange.OnNext(new PlaceIdChangeCommand { Sender = PlaceCommentsInfo });
        }
    }
}
