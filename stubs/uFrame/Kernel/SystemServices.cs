// Replaces uFrame's part Kernel (systems): SystemService, SystemServiceMonoBehavior and SystemLoader.
using System;
using System.Collections;
using uFrame.IOC;
using UniRx;
using UnityEngine;

namespace uFrame.Kernel
{
    /// <summary>A plain service, created with new and registered with Container.RegisterService.</summary>
    public abstract class SystemService : ISystemService
    {
        [Inject]
        public IEventAggregator EventAggregator { get; set; }

        public virtual void Setup() { }
        public virtual IEnumerator SetupAsync() { yield break; }
        public virtual void Loaded() { }

        public IObservable<TEvent> OnEvent<TEvent>() { return EventAggregator.GetEvent<TEvent>(); }

        public void Publish<TEvent>(TEvent evt) { EventAggregator.Publish(evt); }
    }

    /// <summary>A service that lives on the kernel object; the kernel registers it under its own type.</summary>
    public abstract class SystemServiceMonoBehavior : uFrameComponent, ISystemService
    {
        IEventAggregator ISystemService.EventAggregator
        {
            get { return uFrameKernel.EventAggregator; }
            set { }
        }

        public virtual void Setup()
        {
            var container = (IDisposableContainer)this;
            if (container.Disposer.IsDisposed) container.Disposer = new CompositeDisposable();
        }

        public virtual IEnumerator SetupAsync() { yield break; }
        public virtual void Loaded() { }
    }

    /// <summary>Registers systems in Load; the kernel sets Container and EventAggregator first.</summary>
    public class SystemLoader : MonoBehaviour, ISystemLoader
    {
        public IUFrameContainer Container { get; set; }
        public IEventAggregator EventAggregator { get; set; }

        public virtual void Load() { }
        public virtual IEnumerator LoadAsync() { yield break; }
    }
}
