// Replaces uFrame's part Kernel (event aggregator): one subject per event type, synchronous, no replay.
using System;
using System.Collections.Generic;
using UniRx;

namespace uFrame.Kernel
{
    internal class EventAggregator : IEventAggregator
    {
        readonly Dictionary<Type, IEventManager> managers = new Dictionary<Type, IEventManager>();

        public bool DebugEnabled { get; set; }

        public IObservable<TEvent> GetEvent<TEvent>()
        {
            if (!managers.TryGetValue(typeof(TEvent), out var manager))
            {
                managers.Add(typeof(TEvent), manager = new EventManager<TEvent>());
            }
            return ((EventManager<TEvent>)manager).Subject;
        }

        /// <summary>Reaches the observers of GetEvent of the same type argument; nothing happens when there are none.</summary>
        public void Publish<TEvent>(TEvent evt)
        {
            if (managers.TryGetValue(typeof(TEvent), out var manager)) ((EventManager<TEvent>)manager).Publish(evt);
        }
    }

    internal class EventManager<TEvent> : IEventManager<TEvent>
    {
        public Subject<TEvent> Subject { get; } = new Subject<TEvent>();
        public int EventId { get; set; }
        public Type For => typeof(TEvent);
        public void Publish(TEvent evt) { Subject.OnNext(evt); }
    }
}
