/*
 * Serializes to an empty JSON object and ignores any input when deserializing.
 */
using UnityEngine;
using uFrame.MVVM;

namespace TaldeTec
{
	public class InitAssetBundlesFinishedBase : IJSonSerializable
	{
		
		public virtual string Serialize() {
			return new uFrame.Json.JSONClass().ToString();
		}
		
		public virtual void Deserialize(string json) {
		}
	}
}
