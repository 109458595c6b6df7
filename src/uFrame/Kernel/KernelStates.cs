/*
 * Lifecycle state enums for scenes, services and systems, plus a systems-loaded event carrying the
 * kernel.
 */
namespace uFrame.Kernel
{
    public enum SceneState
    {
        Loading = 0,
        Update = 1,
        Loaded = 2,
        Unloading = 3,
        Unloaded = 4,
        Instantiating = 5,
        Instantiated = 6,
        Destructed = 7,
    }

    public enum ServiceState
    {
        Loading = 0,
        Loaded = 1,
        Unloaded = 2,
    }

    public enum SystemState
    {
        Loading = 0,
        Loaded = 1,
        Unloaded = 2,
    }

    /// <summary>
    /// Has the same shape as KernelLoadedEvent.
    /// </summary>
    public struct SystemsLoadedEvent
    {
        public uFrameKernel Kernel;
    }
}
