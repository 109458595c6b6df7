/*
 * Shows a route element's icon by turning each Texture2D from the view model into the sprite of an
 * Image.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;


namespace TaldeTec
{
    public partial class RouteElementView : RouteElementViewBase
    {
        [SerializeField]
        private Image _routeIcon;

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
          
        public override void IconChanged(Texture2D arg1)
        {
            base.IconChanged(arg1);
            // Runs on every icon change the base binding delivers.
            _routeIcon.ChangeImageSprite(arg1);
        }
    }

}
