/*
 * Event carrying a name and a FigureType. The base JSON hooks write an empty object and read
 * nothing, so neither field passes through them.
 */
namespace TaldeTec
{
	public  class ShowFigureHintEventBase : uFrame.MVVM.IJSonSerializable
	{
	         
	    
	            public virtual string Serialize()
	            {
	                return new uFrame.Json.JSONClass().ToString();
	    
	            }
	
		   public virtual void Deserialize(string json)
	            {
	            }
	}

	public class ShowFigureHintEvent:ShowFigureHintEventBase
	{
		public  string _name;
		public  FigureType _figureType;
		
	}
}
