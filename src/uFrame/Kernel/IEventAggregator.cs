using System;

namespace uFrame.Kernel
{
    /// <summary>
    /// Typed publish and subscribe hub: Publish&lt;TEvent&gt; pushes to observers of
    /// GetEvent&lt;TEvent&gt; for the same type argument.
    /// </summary>
    public interface IEventAggregator
    {
        /// <summary>
        /// Retreive (or creates) a subject for the TEvent Type.  Notifications pushed through the subject
        /// will be sent to any IHandleEvents objects located in scenes.
        /// </summary>
        /// <typeparam name="TEvent">Event Type</typeparam>
        /// <returns>Subject for the specifed type</returns>
        IObservable<TEvent> GetEvent<TEvent>();

        /// <summary>
        /// Send message to observables listening to type
        /// </summary>
        /// <typeparam name="TEvent">Type to filter subscribed observables with</typeparam>
        /// <param name="evt">Event to send</param>
        void Publish<TEvent>(TEvent evt);

        bool DebugEnabled { get; set; }
    }
}
