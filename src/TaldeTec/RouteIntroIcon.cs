/*
 * Shows a route intro icon by passing a texture to ChangeImageSprite on this GameObject's Image.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RouteIntroIcon : RouteIntroIconBase
    {
        public void SetIamge(Texture2D tex)
        {
            this.GetComponent<Image>().ChangeImageSprite(tex);
        }
    }
}
