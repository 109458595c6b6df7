/*
 * Holds one integer, PlaceId, and round-trips it through JSON. Serialize writes an object with a
 * single PlaceId key. Deserialize parses the text and copies PlaceId back only when that key is
 * found. Text produced by Serialize therefore restores the same number.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using uFrame.Attributes;
using uFrame.Core.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Serialization;
using TaldeTec;
using Assets.Scripts.Generated.Models;
using uFrame.Json;

namespace TaldeTec {
    public class SetMainPathForRouteDetailBase : IJSonSerializable {
        
        private int _PlaceId;
        
        public int PlaceId {
            get {
                return _PlaceId;
            }
            set {
                _PlaceId = value;
            }
        }
        
        public virtual string Serialize() {
            JSONClass serializedObject = new JSONClass();
            // Example: PlaceId 12 produces an object whose only key is PlaceId, holding the
            // integer 12.
            serializedObject.Add("PlaceId", new JSONData(this.PlaceId));
            return serializedObject.ToString();
        }
        
        public virtual void Deserialize(string json) {
            JSONNode jsonObject = JSON.Parse(json);
            // When the lookup comes back null, PlaceId keeps whatever value it held before rather
            // than being reset to 0. Otherwise the value is read as an integer through AsInt.
            if ((jsonObject["PlaceId"] != null)) {
                this.PlaceId = jsonObject["PlaceId"].AsInt;
            }
        }
    }
}
