using System.Collections;
using uFrame.IOC;

namespace uFrame.Kernel
{
    /// <summary>
    /// uFrame will use this implementation to load Systems.
    /// </summary>
    public interface ISystemLoader
    {
        /// <summary>
        /// Load synchronously
        /// </summary>
        void Load();

        /// <summary>
        /// Load systems asynchronously
        /// </summary>
        /// <returns>
        /// As progress is made, the enumberables will be returned to the caller.  This allows for an asynchronous load.
        /// </returns>
        IEnumerator LoadAsync();
        /// <summary>
        /// Both are settable so the container and aggregator can be assigned before Load or
        /// LoadAsync runs.
        /// </summary>
        IUFrameContainer Container { get; set; }
        IEventAggregator EventAggregator { get; set; }
    }
}
