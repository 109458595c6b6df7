// Replaces uFrame's part Kernel (uFrameComponent): a MonoBehaviour that publishes and hears kernel events.
using System;
using UniRx;
using UnityEngine;

namespace uFrame.Kernel
{
    /// <summary>Start calls KernelLoaded once the kernel has loaded (at once if it already has); OnDestroy
    /// disposes what was added with DisposeWith(this).</summary>
    public class uFrameComponent : MonoBehaviour, IDisposableContainer
    {
        CompositeDisposable disposer;

        CompositeDisposable IDisposableContainer.Disposer
        {
            get { return disposer ?? (disposer = new CompositeDisposable()); }
            set { disposer = value; }
        }

        protected IEventAggregator EventAggregator => uFrameKernel.EventAggregator;

        public IObservable<TEvent> OnEvent<TEvent>() { return EventAggregator.GetEvent<TEvent>(); }

        public void Publish<TEvent>(TEvent evt) { EventAggregator.Publish(evt); }

        protected virtual void Start()
        {
            if (uFrameKernel.IsKernelLoaded) KernelLoaded();
            else OnEvent<KernelLoadedEvent>().Take(1).Subscribe(_ => CallKernelLoaded()).DisposeWith(this);
        }

        /// <summary>A failing KernelLoaded is logged, so that the components after it still hear the kernel.</summary>
        void CallKernelLoaded()
        {
            try
            {
                KernelLoaded();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        public virtual void KernelLoaded() { }

        protected virtual void OnDestroy() { disposer?.Dispose(); }
    }
}
