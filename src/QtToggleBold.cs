/*
 * Shows the target Text in bold while the Toggle on the same object is on, and in normal style
 * while it is off.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
public class QtToggleBold : MonoBehaviour {

    public Text TargetText;

    private Toggle toggle;

	// Use this for initialization
	void Start () {
        toggle = this.GetComponent<Toggle>();
        if (toggle != null)
        {
            toggle.onValueChanged.AddListener(new UnityEngine.Events.UnityAction<bool>(OnToggle));
            // Applies the toggle's starting state, since the listener only fires on later changes.
            OnToggle(toggle.isOn);
        }
        else
            Debug.LogError("找不到 Toggle.");
    }
	
    public void OnToggle(bool state)
    {
        if (TargetText != null)
        {
            if (state)
                TargetText.fontStyle = FontStyle.Bold;
            else
                TargetText.fontStyle = FontStyle.Normal;
        }
    }
}
