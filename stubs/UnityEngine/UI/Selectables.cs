// Stand-in for UnityEngine.UI's Button, Toggle, Slider and InputField: state plus the events Unity raises.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : UIBehaviour, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // This stub ignores eventData and has no interactable state. Unity reacts only to a
            // left click, and only on an interactable button.
            if (isActiveAndEnabled) onClick.Invoke();
        }
    }

    public class Toggle : UIBehaviour, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }

        bool _isOn;

        public ToggleEvent onValueChanged = new ToggleEvent();

        /// <summary>Raises onValueChanged only when the value changes.</summary>
        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                onValueChanged.Invoke(value);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // The pointer's button is not checked here either. Unity flips the toggle only on a
            // left click.
            if (isActiveAndEnabled) isOn = !isOn;
        }
    }

    public class Slider : UIBehaviour
    {
        public class SliderEvent : UnityEvent<float> { }

        float _value;

        public float minValue { get; set; }
        public float maxValue { get; set; } = 1;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        /// <summary>Clamped to minValue..maxValue; raises onValueChanged only when the value changes.</summary>
        public float value
        {
            get { return _value; }
            set
            {
                var clamped = Mathf.Clamp(value, minValue, maxValue);
                if (_value == clamped) return;
                _value = clamped;
                onValueChanged.Invoke(clamped);
            }
        }
    }

    public class InputField : UIBehaviour
    {
        public class OnChangeEvent : UnityEvent<string> { }

        string _text = "";

        public Text textComponent { get; set; }
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

        /// <summary>Shows the text in textComponent; raises onValueChanged only when the text changes.</summary>
        public string text
        {
            get { return _text; }
            set
            {
                value = value ?? "";
                if (_text == value) return;
                _text = value;
                if (textComponent != null) textComponent.text = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
