/*
 * Shows a place's name in a text field; InitData does not resize the item, so GetHeight returns
 * whatever height the layout gave it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// The place detail's name line.
    /// </summary>
    public class PDNameItem : MonoBehaviour
    {
        public Text NameText;

        public void InitData(PlaceDto place)
        {
            NameText.text = place.Name;
        }

        public float GetHeight()
        {
            return GetComponent<RectTransform>().sizeDelta.y;
        }
    }
}
