using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// Publishes the events that only the server raises; the areas add theirs.
    /// </summary>
    public class HubService : SystemService
    {
    }
}
