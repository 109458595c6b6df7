using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// The speech bubble of the quiz's examiner: shows one line of dialog.
    /// </summary>
    public class DialogFrame : MonoBehaviour
    {
        [SerializeField]
        private Text _content;

        public void SetContent(string content)
        {
            _content.text = content;
        }
    }
}
