/*
 * Event carrying a FigureType value. Its Serialize returns an empty uFrame.Json.JSONClass as text
 * and Deserialize ignores its input, so the value is not in that JSON.
 */
namespace TaldeTec
{
	public  class ShowFigureEventBase : uFrame.MVVM.IJSonSerializable
	{
	         
	    
	            public virtual string Serialize()
	            {
	                return new uFrame.Json.JSONClass().ToString();
	    
	            }
	
		   public virtual void Deserialize(string json)
	            {
	            }
	}

	public class ShowFigureEvent:ShowFigureEventBase
	{
		public  FigureType _figureType;
	}
}
