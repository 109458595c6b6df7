/*
 * Defines the exchange-award event; it adds no fields to the base serialization.
 */
namespace TaldeTec {
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.Json;

    /// <summary>
    /// With no fields of its own, its JSON form is the base class's empty object.
    /// </summary>
    public class ExchangeAwardEvent : ExchangeAwardEventBase {
        /// <summary>
        /// Summary description for ExchangeAwardEvent
        /// </summary>
    }
}
