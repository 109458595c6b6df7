/*
 * Shows a given texture in the serialized Image through the ChangeImageSprite extension, for the
 * ticket-detail view.
 */
using FensaBex.Common;
using uFrame.MVVM;
using TaldeTec.SimpleClasses;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class DetailImage : DetailImageBase
    {
        [SerializeField] Image mIcon;
        public void SetImage(Texture2D tex)
        {
            mIcon.ChangeImageSprite(tex);
        }
    }
}
