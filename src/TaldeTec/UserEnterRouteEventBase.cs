/*
 * Serialize always returns an empty JSON object and Deserialize ignores its input, so subclass
 * fields do not round-trip through these methods.
 */
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Serialization;
using UnityEngine;
using uFrame.Json;

namespace TaldeTec
{
    public class UserEnterRouteEventBase : IJSonSerializable {

        
        public virtual string Serialize()
        {
            var result = new JSONClass();
            return result.ToString();
        }
        
        
        public virtual void Deserialize(string json)
        {
        }
    }
}
