/*
 * Setup does nothing beyond calling the base SystemServiceMonoBehavior's Setup.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class ShopServiceBase : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
        }
    }
}
