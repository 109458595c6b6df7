/*
 * Declares four message-center message types, each deriving from a base that implements
 * IJSonSerializable. Every base's Serialize returns an empty JSON object and its Deserialize
 * ignores its input.
 */
using Assets.Code.MessageCenter.Services;
using uFrame.Json;
using uFrame.MVVM;


namespace TaldeTec
{
	public class NewMessageEvent : NewMessageEventBase
	{
	}

	public class ClickMessageEvent : ClickMessageEventBase
	{
		/// <summary>
		/// ClickMessageEvent adds a message type and a place id as public fields; because its
		/// base's Serialize writes an empty object, neither field appears in the JSON string.
		/// </summary>
		public MessageType messageType;

		public int PlaceId;
	}

	public class ReadMessage : ReadMessageBase
	{
	}

	public class ChangeMessage : ChangeMessageBase
	{
	}

	public class NewMessageEventBase : IJSonSerializable
	{
	    public virtual string Serialize()
		{
			var jsonObject = new JSONClass();
			return jsonObject.ToString();
		}

	    public virtual void Deserialize(string json)
	    {
	    }
	}

	public class ClickMessageEventBase : IJSonSerializable
	{
	    public virtual string Serialize()
		{
			var jsonObject = new JSONClass();
			return jsonObject.ToString();
		}

	    public virtual void Deserialize(string json)
	    {
	    }
	}

	public class ReadMessageBase : IJSonSerializable
	{
	    public virtual string Serialize()
		{
			var jsonObject = new JSONClass();
			return jsonObject.ToString();
		}

	    public virtual void Deserialize(string json)
	    {
	    }
	}

	public class ChangeMessageBase : IJSonSerializable
	{
	    public virtual string Serialize()
		{
			var jsonObject = new JSONClass();
			return jsonObject.ToString();
		}

	    public virtual void Deserialize(string json)
	    {
	    }
	}
}
