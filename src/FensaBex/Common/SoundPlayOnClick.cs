/*
 * Plays the named clip through AudioManager whenever the EventSystem reports a pointer click on
 * this object; an empty name stays silent.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace FensaBex.Common
{
    public class SoundPlayOnClick : MonoBehaviour , IPointerClickHandler
    {
        public string audioClipName = "click";

        public void OnPointerClick(PointerEventData eventData)
        {
            if (!string.IsNullOrEmpty(audioClipName))
            {
                AudioManager.Instance.PlayAudio(audioClipName, false);
            }
        }
    }
}
