/*
 * Switches a footer button between a chosen and an unchosen look: setting IsOn shows one of two
 * objects and recolors the label.
 */
using UnityEngine;

namespace TaldeTec
{
    public class MainFooterButton : MonoBehaviour
    {
        [SerializeField] private GameObject _noChooseGo;
        [SerializeField] private GameObject _chooseGo;
        [SerializeField] private Color _chooseColor;
        [SerializeField] private Color _unChooseColor;
        
        public bool IsOn
        {
            get { return _isOn; }
            set
            {
                _isOn = value;
                // Scaling to zero hides an object without deactivating it, so exactly one of the
                // two objects is visible at full scale.
                _noChooseGo.transform.localScale = _isOn ? Vector3.zero : Vector3.one;
                _chooseGo.transform.localScale = !_isOn ? Vector3.zero : Vector3.one;
                _btnText.color = _isOn ? _chooseColor : _unChooseColor;
            }
        }
        private bool _isOn;
        [SerializeField] private UnityEngine.UI.Text _btnText;
    }
}
