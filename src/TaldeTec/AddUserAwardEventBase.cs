/*
 * Provides the JSON serialization required by IJSonSerializable for the add-user-award event. As
 * written, serializing gives an empty JSON object and deserializing ignores its input.
 */
namespace TaldeTec {
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.Json;

    public class AddUserAwardEventBase : IJSonSerializable {
        /// <summary>
        /// Summary description for AddUserAwardEvent
        /// </summary>
        public virtual string Serialize()  {
            // A new JSONClass with no fields added, so every instance serializes to the same empty
            // object.
            JSONClass o = new JSONClass();
            return o.ToString();
        }
        
        /// <summary>
        /// Leaves the instance unchanged whatever the input string holds, including null or
        /// malformed JSON.
        /// </summary>
        public virtual void Deserialize(string json)  {
        }
    }
}
