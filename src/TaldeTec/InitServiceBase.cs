/*
 * A service base whose Setup and Loaded only call their base, for subclasses to extend.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class InitServiceBase : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
        }

        public override void Loaded()
        {
            base.Loaded();
        }
    }
}
