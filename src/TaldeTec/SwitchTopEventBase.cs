/*
 * Holds one integer, topPlane, and converts it to and from a JSON object with a single "topPlane"
 * key. Serialize writes that key, and Deserialize reads it back when present.
 */
using uFrame.Conditions;
using uFrame.Payloads;
using uFrame.Systems.ServiceAggregation.Messages;
using uFrame.Json;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using uFrame.MVVM;
using TaldeTec;
using uFrame.Serialization.Serializers;
namespace TaldeTec
{
    public class SwitchTopEventBase : IJSonSerializable
    {

        private  int _topPlane;
		


		 public  int topPlane
        {
            get {return _topPlane; }
            set {  _topPlane= value;}
        }

		
        public virtual string Serialize()
        {
            var c = new JSONClass();
            
            c.Add("topPlane",new JSONData(topPlane));
            
            return c.ToString();
        }

        public virtual void Deserialize(string json)
        {
            var node = JSON.Parse(json);
			
            // When the key check fails, topPlane keeps its current value instead of being reset.
            if(node["topPlane"] != null)
               topPlane = node["topPlane"].AsInt;
            
		}
    }
}
