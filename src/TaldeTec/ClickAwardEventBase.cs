/*
 * Implements IJSonSerializable for the award-click event. Serialization always yields an empty
 * JSON object, and deserialization reads nothing.
 */
namespace TaldeTec {
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.Json;

    /// <summary>
    /// Subclass fields such as AwardStore survive a JSON round trip only if Serialize and
    /// Deserialize are overridden.
    /// </summary>
    public class ClickAwardEventBase : IJSonSerializable {
        /// <summary>
        /// Summary description for ClickAwardEvent
        /// </summary>
        public virtual string Serialize()  {
            // Nothing is added to the object before it is converted to a string.
            JSONClass o = new JSONClass();
            return o.ToString();
        }
        
        /// <summary>
        /// Leaves the instance unchanged for any input.
        /// </summary>
        public virtual void Deserialize(string json)  {
        }
    }
}
