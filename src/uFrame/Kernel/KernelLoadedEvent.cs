using uFrame.Attributes;
using uFrame.Kernel;

namespace uFrame.Kernel
{
    /// <summary>
    /// Event struct, tagged uFrameEvent, whose only payload is the kernel.
    /// </summary>
    [uFrameEvent("Kernel Loaded")]
    public struct KernelLoadedEvent
    {
        public uFrameKernel Kernel;
    }
}
