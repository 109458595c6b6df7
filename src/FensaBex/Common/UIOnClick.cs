using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace FensaBex.Common
{
    /// <summary>
    /// Raises OnClick when the object is tapped.
    /// </summary>
    public class UIOnClick : MonoBehaviour, IPointerClickHandler
    {
        public event Action OnClick;

        public void OnPointerClick(PointerEventData eventData)
        {
            if (OnClick != null)
            {
                OnClick();
            }
        }
    }
}
