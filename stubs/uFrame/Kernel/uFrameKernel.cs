// Replaces uFrame's part Kernel (uFrameKernel): the static container and aggregator, and the boot of the systems.
using System;
using System.Collections;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UnityEngine;

namespace uFrame.Kernel
{
    /// <summary>Boot, one frame after the kernel object is built: every loader on the kernel (or below it) loads;
    /// every SystemServiceMonoBehavior there registers under its own type; the container injects all; then every
    /// ISystemService runs SetupAsync, then every Setup, then every Loaded; then SystemsLoadedEvent and KernelLoadedEvent.
    /// A SceneManagementService and a ViewService are added when the kernel has none. A kernel built after an
    /// earlier one was destroyed starts with a new container and aggregator.</summary>
    public class uFrameKernel : MonoBehaviour
    {
        static IUFrameContainer container;
        static IEventAggregator eventAggregator;

        public static uFrameKernel Instance { get; private set; }
        public static bool IsKernelLoaded { get; private set; }

        public static IEventAggregator EventAggregator => eventAggregator ?? (eventAggregator = new EventAggregator());

        public static IUFrameContainer Container
        {
            get
            {
                if (container == null)
                {
                    container = new UFrameContainer();
                    container.RegisterInstance(container);
                    container.RegisterInstance(EventAggregator);
                }
                return container;
            }
        }

        void Awake()
        {
            if (Instance != null && Instance != this)
            {
                Destroy(gameObject);
                return;
            }
            if (!ReferenceEquals(Instance, null))
            {
                container = null;
                eventAggregator = null;
                IsKernelLoaded = false;
            }
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        void Start()
        {
            if (Instance != this) return;
            if (GetComponentInChildren<SceneManagementService>() == null) gameObject.AddComponent<SceneManagementService>();
            if (GetComponentInChildren<ViewService>() == null) gameObject.AddComponent<ViewService>();
            StartCoroutine(Boot());
        }

        IEnumerator Boot()
        {
            foreach (var loader in GetComponentsInChildren<ISystemLoader>())
            {
                loader.Container = Container;
                loader.EventAggregator = EventAggregator;
                loader.Load();
                var steps = loader.LoadAsync();
                while (steps != null && steps.MoveNext()) yield return steps.Current;
            }
            foreach (var service in GetComponentsInChildren<SystemServiceMonoBehavior>())
            {
                Container.RegisterInstance(service.GetType(), service, null, false);
                Container.RegisterInstance<ISystemService>(service, service.GetType().Name, false);
            }
            Container.InjectAll();
            var services = Container.ResolveAll<ISystemService>().ToList();
            foreach (var service in services)
            {
                var steps = service.SetupAsync();
                while (steps != null && steps.MoveNext()) yield return steps.Current;
            }
            foreach (var service in services) service.Setup();
            foreach (var service in services) service.Loaded();
            EventAggregator.Publish(new SystemsLoadedEvent { Kernel = this });
            IsKernelLoaded = true;
            EventAggregator.Publish(new KernelLoadedEvent { Kernel = this });
        }
    }

    public static class uFrameKernelExtensions
    {
        public static void Publish<TEvent>(this uFrameKernel kernel, TEvent evt) { uFrameKernel.EventAggregator.Publish(evt); }

        public static IObservable<TEvent> OnEvent<TEvent>(this uFrameKernel kernel) { return uFrameKernel.EventAggregator.GetEvent<TEvent>(); }

        /// <summary>Registers under ISystemService (named by its class, so the kernel sets it up) and under TService,
        /// then injects it: a service cast to ISystemService is thus not registered under its class.</summary>
        public static void RegisterService<TService>(this IUFrameContainer container, TService service) where TService : class, ISystemService
        {
            container.RegisterInstance<ISystemService>(service, service.GetType().Name, false);
            container.RegisterInstance(typeof(TService), service);
        }
    }
}
