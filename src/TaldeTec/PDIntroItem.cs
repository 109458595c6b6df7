using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// The place detail's introduction; it grows to the text's height.
    /// </summary>
    public class PDIntroItem : MonoBehaviour
    {
        public Text IntroText;

        /// <summary>
        /// Room above and below the text.
        /// </summary>
        public float Margin = 40;

        public void UpdateIntro(string intro)
        {
            IntroText.text = intro;
            var rect = GetComponent<RectTransform>();
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, IntroText.preferredHeight + Margin);
        }

        public float GetHeight()
        {
            return GetComponent<RectTransform>().sizeDelta.y;
        }
    }
}
