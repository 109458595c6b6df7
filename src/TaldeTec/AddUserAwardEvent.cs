/*
 * Defines the add-user-award event, which adds a success flag on top of the base class's JSON
 * serialization.
 */
namespace TaldeTec {
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.Json;

    /// <summary>
    /// The inherited Serialize writes an empty object, so isSucceed is not part of the JSON output.
    /// </summary>
    public class AddUserAwardEvent : AddUserAwardEventBase {
        /// <summary>
        /// Summary description for AddUserAwardEvent
        /// </summary>
        public  bool isSucceed;
    }
}
