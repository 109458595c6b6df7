using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// A short message over the screens. Every message is logged; with a text set in the inspector
    /// it also shows for ShowTime seconds.
    /// </summary>
    public class Toast : MonoBehaviour
    {
        private const float ShowTime = 2f;

        private static Toast _instance;

        [SerializeField]
        private Text _text;

        /// <summary>
        /// The toast of the scene, or a new one with no text, kept across scene loads.
        /// </summary>
        public static Toast Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameObject("Toast").AddComponent<Toast>();
                    DontDestroyOnLoad(_instance.gameObject);
                }

                return _instance;
            }
        }

        public void Awake()
        {
            _instance = this;
        }

        public void ShowMessage(string message)
        {
            Debug.Log("Toast: " + message);
            if (_text == null)
            {
                return;
            }

            _text.text = message;
            _text.gameObject.SetActive(true);
            CancelInvoke("Hide");
            Invoke("Hide", ShowTime);
        }

        private void Hide()
        {
            _text.gameObject.SetActive(false);
        }
    }
}
