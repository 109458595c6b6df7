/*
 * Image view component that shows a Texture2D by passing it, with MfigureImage, to
 * UnityUtils.ChangeImageSprite. A null texture returns early and leaves the current image in
 * place.
 */
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using FensaBex.Common;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class FigureImage : FigureImageBase
    {
        public Image MfigureImage;

        public void SetFigureImage(Texture2D texture2D) {
            if (texture2D == null)
            {
                return;
            }
            UnityUtils.ChangeImageSprite(MfigureImage, texture2D);
        }
    }
}
