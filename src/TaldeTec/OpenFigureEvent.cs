/*
 * Event carrying an explore id and a figure id. The base Serialize returns an empty
 * uFrame.Json.JSONClass as text, and Deserialize reads nothing.
 */
namespace TaldeTec
{
	public  class OpenFigureEventBase : uFrame.MVVM.IJSonSerializable
	{
	         
	    
	            public virtual string Serialize()
	            {
	                return new uFrame.Json.JSONClass().ToString();
	    
	            }
	
		   public virtual void Deserialize(string json)
	            {
	            }
	}

	public class OpenFigureEvent:OpenFigureEventBase
	{
		public  int ExploreId;
		public  int FigureId;
	}
}
