/*
 * Implements IJSonSerializable for the exchange-award event. Serialize returns an empty JSON
 * object and Deserialize ignores its argument.
 */
namespace TaldeTec {
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.Json;

    /// <summary>
    /// Derived event classes that add data must override both methods for that data to appear in
    /// JSON.
    /// </summary>
    public class ExchangeAwardEventBase : IJSonSerializable {
        /// <summary>
        /// Summary description for ExchangeAwardEvent
        /// </summary>
        public virtual string Serialize()  {
            // No keys are added, so the output is the same for every instance.
            JSONClass o = new JSONClass();
            return o.ToString();
        }
        
        /// <summary>
        /// Accepts any string, including null, without changing state.
        /// </summary>
        public virtual void Deserialize(string json)  {
        }
    }
}
