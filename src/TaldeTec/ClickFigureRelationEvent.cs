/*
 * Event carrying a figure relation id and an explore id. Its JSON hooks return an empty
 * uFrame.Json.JSONClass as text and read nothing, so neither id passes through them.
 */
namespace TaldeTec
{
	public  class ClickFigureRelationEventBase : uFrame.MVVM.IJSonSerializable
	{
	         
	    
	            public virtual string Serialize()
	            {
	                return new uFrame.Json.JSONClass().ToString();
	    
	            }
	
		   public virtual void Deserialize(string json)
	            {
	            }
	}

	public class ClickFigureRelationEvent:ClickFigureRelationEventBase
	{
		public  int FigureRelationId;
		public  int ExploreId;
	}
}
