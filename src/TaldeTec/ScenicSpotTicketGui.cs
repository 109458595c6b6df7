/*
 * Screen that switches the height of its "Viewport" RectTransform between two fixed values and
 * keeps the width. Init must run first so that mContent is set.
 */
namespace TaldeTec
{
    using FensaBex.TaldeTec.View;
    using DG.Tweening;
    using FensaBex.Common;
    using UnityEngine;

    public class ScenicSpotTicketGui:BaseGui
    {
        public enum VieSzieType
        {
            Half,
            Full
        }

        private const float Half = 480;
        private const float Full = 1028;

        private RectTransform mContent;
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            mContent = refs["Viewport"].GetComponent<RectTransform>();

        }

        /// <summary>
        /// Copies sizeDelta, sets y to 480 for Half or 1028 for any other value, then assigns the
        /// copy back. The write-back is needed because sizeDelta is a struct copy.
        /// </summary>
        public void SetViewSize(VieSzieType type)
        {
            Vector2 viewScale = mContent.sizeDelta; 
            if (type == VieSzieType.Half)
            {
                viewScale.y = Half;
            }
            else
            {
                viewScale.y = Full;
            }

            mContent.sizeDelta = viewScale;

        }
    }
}
