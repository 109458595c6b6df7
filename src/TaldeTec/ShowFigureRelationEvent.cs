/*
 * Event carrying an explore id. Its Serialize returns an empty uFrame.Json.JSONClass as text, and
 * Deserialize does nothing with the given text.
 */
namespace TaldeTec
{
	public  class ShowFigureRelationEventBase : uFrame.MVVM.IJSonSerializable
	{
	         
	    
	            public virtual string Serialize()
	            {
	                return new uFrame.Json.JSONClass().ToString();
	    
	            }
	
		   public virtual void Deserialize(string json)
	            {
	            }
	}

	public class ShowFigureRelationEvent:ShowFigureRelationEventBase
	{
		public  int ExploreId;
	}
}
