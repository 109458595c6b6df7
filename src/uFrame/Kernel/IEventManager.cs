using System;

namespace uFrame.Kernel
{
    /// <summary>
    /// All non typed event managers inherit from this.
    /// </summary>
    /// <remarks>
    /// To avoid boxing when publishing implement IEventManager.
    /// </remarks>
    public interface IEventManager
    {
        /// <summary>
        /// Use for identification
        /// </summary>
        int EventId { get; set; }

        /// <summary>
        /// Type this event manager publishes to
        /// </summary>
        Type For { get; }
    }

    /// <summary>
    /// Inherit from this in non abstract EventManager implemenations
    /// </summary>
    /// <typeparam name="TEvent">Type you want this event maanger to publish</typeparam>
    public interface IEventManager<in TEvent> : IEventManager
    {
        /// <summary>
        /// The agg. will need to know what to invoke, this will trigger serialization down the pipeline.
        /// </summary>
        /// <param name="evt">Event to publish</param>
        void Publish(TEvent evt);
    }
}
