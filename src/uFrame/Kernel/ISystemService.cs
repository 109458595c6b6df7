using System.Collections;
using uFrame.IOC;

namespace uFrame.Kernel
{
    /// <summary>
    /// uFrame systems should implement this.
    /// </summary>
    public interface ISystemService
    {
        /// <summary>
        /// Since Loaded runs after every system's Setup, lookups that depend on other systems
        /// belong in Loaded.
        /// </summary>
        IEventAggregator EventAggregator { get; set; }

        /// <summary>
        /// Invoked when Systems are loading.  Resolve dependencies and construct object here.
        /// </summary>
        void Setup();

        /// <summary> 
        /// Can also load asynchronously.  Just keep returning IEnumerables and the system will continue complete them.
        /// </summary>
        /// <returns>Enumerables to complete before losding next service</returns>
        IEnumerator SetupAsync();

        /// <summary>
        /// Called after all Systems have invoked Setup or if load finishes after all SetupAsync methods return null.
        /// </summary>
        void Loaded();
	}
}
