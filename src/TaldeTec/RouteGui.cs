/*
 * Switches the height of the cached Viewport RectTransform between two fixed sizes; Init must run
 * before SetViewSize.
 */
using FensaBex.TaldeTec.View;

using UnityEngine;

namespace TaldeTec
{
    public class RouteGui : MonoBehaviour
    {
        private RectTransform mContent;

        public enum VieSzieType
        {
            Half,//半屏
            Full,//全屏
        }

        private const float Half = 400;
        private const float Full = 1028;

        public void Init()
        {
            var goRef = GetComponent<GameObjectRef>();
            mContent = goRef["Viewport"].GetComponent<RectTransform>();
        }

        public void SetViewSize(VieSzieType type)
        {
            // Half sets a height of 400 and any other value 1028; the width is kept.
            var newSize = mContent.sizeDelta;
            if (type == VieSzieType.Half)
            {
                newSize.y = Half;
            }
            else
            {
                newSize.y = Full;
            }

            mContent.sizeDelta = newSize;
        }
    }
}
