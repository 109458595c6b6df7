/*
 * Shows a texture in the Image on this GameObject, looking the Image up again on each call.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SceneIcon : SceneIconBase
    {
        public void SetIamge(Texture2D tex)
        {
            GetComponent<Image>().ChangeImageSprite(tex);
        }
    }
}
