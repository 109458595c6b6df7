/*
 * Hands a texture and the inspector-assigned mIcon Image to UnityUtils.ChangeImageSprite through
 * SetIamge.
 */
namespace TaldeTec
{
    using FensaBex.Common;
	using UnityEngine;
    using UnityEngine.UI;

    public class TicketIcon : TicketIconBase
	{
        [SerializeField]
        private Image mIcon;
        public void SetIamge(Texture2D tex)
        {
            UnityUtils.ChangeImageSprite(mIcon, tex);
        }
    }
}
