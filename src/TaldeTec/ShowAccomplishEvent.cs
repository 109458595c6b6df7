/*
 * Event payload types for achievements. Each base class implements IJSonSerializable with a
 * Serialize that returns an empty JSON object and a Deserialize that does nothing, so fields on
 * ClickAccomplishment and ShowAccomplishEvent, such as Name, State and IconImage, take no part in
 * these base methods.
 */
namespace TaldeTec
{
	using uFrame.Kernel;
    using uFrame.Json;
    using uFrame.MVVM;
    using UniRx;
    using UnityEngine;
    
   
    
    public class ShowAccomplishEventBase : IJSonSerializable 
    {

		/// <summary>
		/// Builds a new empty JSONClass and returns its text; no instance data is read.
		/// </summary>
		public virtual string Serialize()
        {
            return new uFrame.Json.JSONClass().ToString();
        }

		public virtual void Deserialize(string json)
        {
        }
    }
    
    
    
    public class ClickAccomplishmentBase : IJSonSerializable 
    {

		public virtual string Serialize()
        {
            return new uFrame.Json.JSONClass().ToString();
        }

		public virtual void Deserialize(string json)
        {
        }
    }
    
    
    
    public class RefreshAccomplishsEventBase : IJSonSerializable 
    {

		public virtual string Serialize()
        {
            return new uFrame.Json.JSONClass().ToString();
        }

		public virtual void Deserialize(string json)
        {
        }
    }

    public partial class ClickAccomplishment : ClickAccomplishmentBase
    {
        public string Name;

        /// <summary>
        /// Holds a Unity Texture2D object, which the empty JSON produced by the base Serialize does
        /// not include.
        /// </summary>
        public UnityEngine.Texture2D IconImage;

        public int State;

        public string GetTime;

        public string Condition;
    }

    public partial class RefreshAccomplishsEvent : RefreshAccomplishsEventBase
    {
    }

    public partial class ShowAccomplishEvent : ShowAccomplishEventBase
    {
        public string Name;

        public UnityEngine.Texture2D IconImage;

        public int State;

        public string GetTime;

        public string Condition;
    }
}
