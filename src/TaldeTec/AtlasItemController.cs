/*
 * Forwards atlas-item initialization and picture clicks to the base controller, adding no
 * behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;
namespace TaldeTec
{
    public class AtlasItemController : AtlasItemControllerBase
    {

        public override void InitializeAtlasItem(AtlasItemViewModel viewModel)
        {
            base.InitializeAtlasItem(viewModel);
        }

          public override void ClickPicture(AtlasItemViewModel viewModel)
        {
            base.ClickPicture(viewModel);
        }

    }

}
