/*
 * Shows one popular place as a tappable row. Bind ties six texts and a rank badge to the current
 * place's properties and starts an icon download. A tap opens the atlas for whichever place the
 * row holds at that moment.
 */
using FensaBex.Common;
using uFrame.MVVM.Bindings;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// A row of the overview's popular places, reused by its table for one place after another; a tap opens
    /// the place's atlas (PlaceAtlasGui).
    /// </summary>
    public class PopularPlaceView : PopularPlaceViewBase
    {
        [SerializeField]
        private Text _name, _intro, _atlaNum, _browse, _comment, _love;

        [SerializeField]
        private Image _icon;

        /// <summary>
        /// The rank badge, shown on popular places only.
        /// </summary>
        [SerializeField]
        private Text _rank;

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            // The handler reads PopularPlace when it is tapped, not when it is added, so a reused
            // row opens its current place.
            EventTriggerListener.Get(gameObject).OnClick += _ => GuiManager.Instance.Open<PlaceAtlasGui>(PopularPlace.PlaceId);
        }

        public void SetViewModel(PopularPlaceViewModel viewModel)
        {
            ViewModelObject = viewModel;
        }

        public override void Bind()
        {
            base.Bind();
            this.BindTextToProperty(_name, PopularPlace.PlaceNameProperty);
            this.BindTextToProperty(_intro, PopularPlace.IntroProperty);
            this.BindTextToProperty(_atlaNum, PopularPlace.AtlaNumProperty);
            this.BindTextToProperty(_browse, PopularPlace.BrowseProperty);
            this.BindTextToProperty(_comment, PopularPlace.CommentProperty);
            this.BindTextToProperty(_love, PopularPlace.LoveProperty);
            // The rank shown is SortId plus one, so a SortId of 0 reads as 1.
            this.BindTextToProperty(_rank, PopularPlace.SortIdProperty, i => (i + 1).ToString());
            _rank.gameObject.SetActive(PopularPlace.IsPopular);
            LoadIcon(PopularPlace.IconName);
        }

        /// <summary>
        /// Nothing awaits this async void method. The name check after the await drops a texture
        /// that arrives after the row was rebound to another icon, and a null texture leaves the
        /// old sprite in place.
        /// </summary>
        private async void LoadIcon(string name)
        {
            var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(name);
            if (texture != null && PopularPlace != null && PopularPlace.IconName == name)
            {
                _icon.ChangeImageSprite(texture);
            }
        }
    }
}
