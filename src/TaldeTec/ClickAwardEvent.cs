/*
 * Defines the event published when an award is clicked, carrying the AwardStore built for that
 * award.
 */
namespace TaldeTec {
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using Assets.Code.Grade.Services;
    using uFrame.Json;

    /// <summary>
    /// AwardController sets AwardStore, holding only the award id. It is not included in the
    /// inherited JSON output.
    /// </summary>
    public class ClickAwardEvent : ClickAwardEventBase {
        /// <summary>
        /// Summary description for ClickAwardEvent
        /// </summary>
        public AwardStore AwardStore;
    }
}
