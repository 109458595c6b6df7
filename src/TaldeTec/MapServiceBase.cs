/*
 * Service base whose Setup and Loaded overrides only forward to SystemServiceMonoBehavior.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class MapServiceBase : SystemServiceMonoBehavior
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
