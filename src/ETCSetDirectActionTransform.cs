/*
 * On start, passes this object's transform to ETCInput.SetAxisDirecTransform for each of up to two
 * axis names, skipping null or empty names.
 */
using UnityEngine;

[AddComponentMenu("EasyTouch Controls/Set Direct Action Transform ")]
public class ETCSetDirectActionTransform : MonoBehaviour {
	
	// Use this for initialization
	public string axisName1;
	public string axisName2;
	void Start () {
		if (!string.IsNullOrEmpty(axisName1)){
			ETCInput.SetAxisDirecTransform(axisName1, this.transform);
		}
		if (!string.IsNullOrEmpty(axisName2)){
			ETCInput.SetAxisDirecTransform(axisName2, this.transform);
		}
	}
	

}
