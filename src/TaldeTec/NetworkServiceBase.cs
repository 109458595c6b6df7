/*
 * A system service whose Setup does nothing beyond calling the base Setup.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class NetworkServiceBase : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
        }
    }
}
