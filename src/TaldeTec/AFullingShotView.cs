/*
 * Handlers are attached in KernelLoaded, after the base has run, and the view model's change
 * callbacks drive the rest. A love change only toggles the mark, while each atlas icon name starts
 * a cover download through ImageCacheService that the callback does not wait for.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// The overview: the like button of the area, lit when the user likes it, and the covers of two
    /// atlases, each opening its atlas (ScenicAtlasGui).
    /// </summary>
    public class AFullingShotView : AFullingShotViewBase
    {
        [SerializeField]
        private GameObject _loveBtn, _lovedMark, _atlas1, _atlas2;

        [SerializeField]
        private Image _atlas1Cover, _atlas2Cover;

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            EventTriggerListener.Get(_loveBtn).OnClick += _ => ExecuteAddLove();
            // The id is read at tap time, so a later change of Atlas1Id or Atlas2Id is picked up.
            EventTriggerListener.Get(_atlas1).OnClick += _ => GuiManager.Instance.Open<ScenicAtlasGui>(AFullingShot.Atlas1Id);
            EventTriggerListener.Get(_atlas2).OnClick += _ => GuiManager.Instance.Open<ScenicAtlasGui>(AFullingShot.Atlas2Id);
        }

        public override void IsLoveChanged(bool arg1)
        {
            _lovedMark.SetActive(arg1);
        }

        public override void Atlas1IocnNameChanged(string arg1)
        {
            ShowCover(_atlas1Cover, arg1);
        }

        public override void Atlas2IocnNameChanged(string arg1)
        {
            ShowCover(_atlas2Cover, arg1);
        }

        /// <summary>
        /// A null texture from a failed load leaves the cover as it was, and callers get no result
        /// to await.
        /// </summary>
        private static async void ShowCover(Image cover, string name)
        {
            var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(name);
            if (texture != null)
            {
                cover.ChangeImageSprite(texture);
            }
        }
    }
}
